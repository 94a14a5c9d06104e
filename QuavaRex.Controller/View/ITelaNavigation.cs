using QuavaRex.DominioDto;

namespace QuavaRex.View
{
    /// <summary>
    /// Opens the sales screens and returns each as the view its controller drives.
    /// </summary>
    public interface ITelaNavigation
    {
        IAlterarStatusPedidoView CriarAlterarStatusPedidoView(PedidoListaDto pedido, string title);
        IConferenciaPedidoView CriarConferenciaPedidoView(PedidoListaDto pedido);
        IHistoricoStatusPedidoView CriarHistoricoStatusView(PedidoListaDto pedido);
        IObservacoesView CriarObservacoesView(string titulo, string obs);
        IPedidoItemsView CriarPedidoItensView(PedidoListaDto pedido);
        IListaPedidoView CriarPedidoListaView(TelaAltStatusDto tela);
        IPedidoView CriarPedidoView();
    }
}
