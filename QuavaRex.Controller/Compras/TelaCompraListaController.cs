/*
 * Lists purchase status screens and drives navigation from them. AttachNavigator must be called
 * before any item is clicked, since it stores the navigation and makes a click open that screen's
 * order list. Choosing an order there opens its detail controller, and after that controller
 * reports a change, the list's refresh action runs.
 */
using QuavaRex.Controller.Compras.DataSources;
using QuavaRex.DominioDto;
using QuavaRex.View;

namespace QuavaRex.Controller.Compras
{
    public class TelaCompraListaController : ListaController<TelaAltStatusDto, TelasCompraDataSource>
    {
        private ITelaCompraNavigation telaCompraNavigation;
        /// <summary>
        /// Holds only the most recently opened order list; SelecionouPedidoCompra reads its screen
        /// from this field and refreshes it.
        /// </summary>
        private IListaPedidoCompraView pedidoCompraListaView;

        public void AttachNavigator(ITelaCompraNavigation navigation)
        {
            this.telaCompraNavigation = navigation;
            this.OnItemClick = SelecionouTela;
        }
        private void SelecionouTela(TelaAltStatusDto tela)
        {
            pedidoCompraListaView = telaCompraNavigation.CriarPedidoCompraListaView(tela);
            pedidoCompraListaView.ResultadoBusca = SelecionouPedidoCompra;
        }
        private bool SelecionouPedidoCompra(PedidoCompraListaDto ped)
        {
            var controller = new PedidoCompraController(pedidoCompraListaView.Tela, ped, telaCompraNavigation);
            controller.OnAlterouPedidoCompra = () =>
            {
                pedidoCompraListaView.ActionRefresh?.Invoke();
            };
            return false;
        }
    }
}
