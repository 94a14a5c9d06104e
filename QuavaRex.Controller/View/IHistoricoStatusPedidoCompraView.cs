namespace QuavaRex.View
{
    /// <summary>
    /// Status history of a purchase order.
    /// </summary>
    public interface IHistoricoStatusPedidoCompraView
    {
    }
}
