namespace QuavaRex.View
{
    /// <summary>
    /// Items of a sales order.
    /// </summary>
    public interface IPedidoItemsView
    {
    }
}
