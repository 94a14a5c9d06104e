namespace QuavaRex.View
{
    /// <summary>
    /// Status history of a sales order.
    /// </summary>
    public interface IHistoricoStatusPedidoView
    {
    }
}
