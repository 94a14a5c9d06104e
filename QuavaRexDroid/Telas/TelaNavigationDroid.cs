/*
 * Implements order-screen navigation on Android. Each method builds the matching fragment and
 * passes it the order, screen, title or text it needs. It then opens the fragment through the
 * shared Navegador and returns it as the view interface the caller uses. Each fragment's data is
 * assigned before OpenFragment is called.
 */
using Android.Support.V4.App;

using QuavaRex.DominioDto;
using QuavaRex.View;
using QuavaRexDroid.Common;

namespace QuavaRexDroid.Telas
{
    public class TelaNavigationDroid : ITelaNavigation
    {
        private Navegador navegador;

        public TelaNavigationDroid(Navegador nav)
        {
            navegador = nav;
        }

        public IAlterarStatusPedidoView CriarAlterarStatusPedidoView(PedidoListaDto pedido, string title)
        {
            var frag = new FragAlterarStatusPedido();
            frag.Pedido = pedido;
            frag.Titulo = title;
            navegador.OpenFragment(frag);
            return frag;
        }

        public IConferenciaPedidoView CriarConferenciaPedidoView(PedidoListaDto pedido)
        {
            var frag = new FragConferenciaPedido();
            frag.Pedido = pedido;
            navegador.OpenFragment(frag);
            return frag;
        }

        public IHistoricoStatusPedidoView CriarHistoricoStatusView(PedidoListaDto pedido)
        {
            var frag = new FragHistoricoStatusPedido();
            frag.Pedido = pedido;
            navegador.OpenFragment(frag);
            return frag;
        }

        /// <summary>
        /// Takes only a title and text, not an order, so this screen can show notes from any
        /// source.
        /// </summary>
        public IObservacoesView CriarObservacoesView(string titulo, string obs)
        {
            var frag = new FragObservacoes();
            frag.Titulo = titulo;
            frag.Observacoes = obs;
            navegador.OpenFragment(frag);
            return frag;
        }

        public IPedidoItemsView CriarPedidoItensView(PedidoListaDto pedido)
        {
            var frag = new FragItensPedido();
            frag.Pedido = pedido;
            navegador.OpenFragment(frag);
            return frag;
        }

        /// <summary>
        /// The screen passed in is stored on the list fragment, which then lists that screen's
        /// orders.
        /// </summary>
        public IListaPedidoView CriarPedidoListaView(TelaAltStatusDto tela)
        {
            var frag = new FragListaPedido();
            frag.Tela = tela;
            navegador.OpenFragment(frag);
            return frag;
        }

        /// <summary>
        /// No order is passed in, so the returned fragment has no order set here.
        /// </summary>
        public IPedidoView CriarPedidoView()
        {
            var frag = new FragPedido();
            navegador.OpenFragment(frag);
            return frag;
        }
    }
}
