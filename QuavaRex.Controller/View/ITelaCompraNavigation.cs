using QuavaRex.DominioDto;

namespace QuavaRex.View
{
    /// <summary>
    /// Opens the purchase screens and returns each as the view its controller drives.
    /// </summary>
    public interface ITelaCompraNavigation
    {
        IAlterarStatusPedidoCompraView CriarAlterarStatusPedidoCompraView(PedidoCompraListaDto pedido, string nome);
        IHistoricoStatusPedidoCompraView CriarHistoricoStatusView(PedidoCompraListaDto pedido);
        IPedidoCompraItemsView CriarPedidoCompraItensView(PedidoCompraListaDto pedido);
        IListaPedidoCompraView CriarPedidoCompraListaView(TelaAltStatusDto tela);
        IPedidoCompraView CriarPedidoCompraView();
    }
}
