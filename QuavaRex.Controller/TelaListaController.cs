/*
 * Choosing a screen opens its order list, and choosing an order there opens a PedidoController
 * whose completion refreshes that order list.
 */
using QuavaRex.Common;
using QuavaRex.Controller.DataSources;
using QuavaRex.DominioDto;
using QuavaRex.View;

namespace QuavaRex.Controller
{
    /// <summary>
    /// List of status screens; AttachNavigator must be called before any item is clicked.
    /// </summary>
    public class TelaListaController : ListaController<TelaAltStatusDto, TelasDataSource>
    {
        ITelaNavigation telaNavigation;
        /// <summary>
        /// Holds only the most recently opened order list, which SelecionouPedido reads for the
        /// screen and the refresh action.
        /// </summary>
        IListaPedidoView pedidoListaView;

        public void AttachNavigator(ITelaNavigation navigation)
        {
            telaNavigation = navigation;
            OnItemClick = SelecionouTela;
        }

        void SelecionouTela(TelaAltStatusDto tela)
        {
            pedidoListaView = telaNavigation.CriarPedidoListaView(tela);
            pedidoListaView.ResultadoBusca = SelecionouPedido;            
        }

        bool SelecionouPedido(PedidoListaDto ped)
        {
            var pedController = new PedidoController(pedidoListaView.Tela, ped, telaNavigation);
            pedController.OnAlterouPedido = ()=>
            {
                // Reloads the order list through the view's own refresh action, if one is set.
                pedidoListaView.ActionRefresh?.Invoke();
            };
            return false;
        }
    }
}
