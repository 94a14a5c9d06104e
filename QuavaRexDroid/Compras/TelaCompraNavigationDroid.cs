/*
 * Implements purchase-screen navigation on Android. Each method creates the matching fragment,
 * fills in the data it needs, opens it through the shared Navegador and returns the fragment as
 * its view interface. The caller then drives that screen through the returned interface.
 */
using QuavaRex.DominioDto;
using QuavaRex.View;

namespace QuavaRexDroid.Compras
{
    class TelaCompraNavigationDroid : ITelaCompraNavigation
    {
        private Navegador navegador;

        public TelaCompraNavigationDroid(Navegador nav)
        {
            navegador = nav;
        }

        /// <summary>
        /// The order and title are assigned before OpenFragment, so they are already in place when
        /// the fragment builds its view.
        /// </summary>
        public IAlterarStatusPedidoCompraView CriarAlterarStatusPedidoCompraView(PedidoCompraListaDto pedido, string nome)
        {
            var frag = new FragAlterarStatusPedidoCompra();
            frag.Pedido = pedido;
            frag.Titulo = nome;
            navegador.OpenFragment(frag);
            return frag;
        }

        public IHistoricoStatusPedidoCompraView CriarHistoricoStatusView(PedidoCompraListaDto pedido)
        {
            var frag = new FragHistoricoStatusPedidoCompra();
            frag.PedidoCompra = pedido;
            navegador.OpenFragment(frag);
            return frag;
        }



        public IPedidoCompraItemsView CriarPedidoCompraItensView(PedidoCompraListaDto pedido)
        {
            var frag = new FragItensPedidoCompra();
            frag.PedidoCompra = pedido;
            navegador.OpenFragment(frag);
            return frag;
        }

        public IListaPedidoCompraView CriarPedidoCompraListaView(TelaAltStatusDto tela)
        {
            var frag = new FragListaPedidoCompra();
            frag.Tela = tela;
            navegador.OpenFragment(frag);
            return frag;
        }

        /// <summary>
        /// Unlike the other methods, no order or screen is passed in. The fragment's PedidoCompra
        /// and Tela stay unset here, and FragPedidoCompra reads both when its view is created.
        /// </summary>
        public IPedidoCompraView CriarPedidoCompraView()
        {
            var frag = new FragPedidoCompra();
            navegador.OpenFragment(frag);
            return frag;
        }
    }
}
