/*
 * Compras jobs on the phone, checked against the seed's orders, names and screens. xUnit builds a
 * new ComprasTests for each Fact, so every test gets its own signed-in phone already switched to
 * the Compras section. Tests open rows through Celular.Abrir, which finds the Grid row showing a
 * given text and taps it.
 */
using System.IO;
using QuavaRex.DominioDto;
using QuavaRex.ProServer;
using Xunit;

namespace QuavaRex.Tests
{
    /// <summary>
    /// The Compras jobs on the phone. Changes seed orders 2004 and 2007 only.
    /// </summary>
    public class ComprasTests
    {
        /// <summary>
        /// Field initializers run before the constructor body, so sign-in finishes before the menu
        /// switch.
        /// </summary>
        readonly Celular celular = Celular.Entrar();

        public ComprasTests()
        {
            celular.Run("menu navigation_compras");
        }

        void AbrirPedido(string pedido)
        {
            celular.Abrir("Aprovação de Compras");
            celular.Abrir(pedido);
        }

        [Fact]
        public void TelasListamEFiltramPelaPesquisa()
        {
            Assert.Contains("\"Aprovação de Compras\"", celular.Run("screen"));
            var tela = celular.Run("search receb", "screen");
            Assert.DoesNotContain("\"Aprovação de Compras\"", tela);
            Assert.Contains("\"Recebimento de Mercadorias\"", tela);
        }

        [Fact]
        public void PedidosDaTelaRecarregamAoPuxar()
        {
            celular.Abrir("Recebimento de Mercadorias");
            var tela = celular.Run("screen");
            Assert.Contains("txtNomeFor TextView \"Distribuidora Paulista de Ferragens Ltda\"", tela);
            Assert.Contains("\"2007\"", tela);

            // Order 2007 goes from status 8 to 9 through the client API with a token of its own,
            // outside the app. The list loses 2007 only after the pull, so the refresh reloads it
            // from the server.
            new PedidoCompraApi(Servidor.Token()).AlterarStatusPedidoCompra(new PedidoCompraListaDto { NrPed = 2007, CodSta = 8 }, 9, "Recebido");
            tela = celular.Run("refresh SwipeRefreshGrid", "screen");
            Assert.DoesNotContain("\"2007\"", tela);
            Assert.Contains("\"2005\"", tela);
        }

        [Fact]
        public void PedidoMostraCabecalhoEOpcoes()
        {
            AbrirPedido("2001");
            var tela = celular.Run("screen");
            Assert.Contains("toolbar Toolbar \"Pedido: 2001 Distribuidora Paulista de Ferragens Ltda\"", tela);
            Assert.Contains("txtStatus TextView \"Aguardando Aprovação\"", tela);
            Assert.Contains("txtNome TextView \"Aprovar Compra\"", tela);
            Assert.Contains("txtNome TextView \"Imprimir Pedido de Compra\"", tela);
        }

        [Fact]
        public void ItensEHistoricoDoPedido()
        {
            AbrirPedido("2001");
            var tela = celular.Run("tap cardItens", "screen");
            Assert.Contains("txtNomePro TextView \"Parafuso Sextavado 1/4 Zincado\"", tela);
            // The expected text holds the quantity as the app formats it: 5,000.00.
            Assert.Contains("txtQtPro TextView \"5,000.00\"", tela);

            // back returns to the order screen before its history card is opened.
            tela = celular.Run("back", "tap cardHistorico", "screen");
            Assert.Contains("txtObs TextView \"Pedido de compra incluído.\"", tela);
        }

        [Fact]
        public void AlterarStatusFechaOPedidoERecarregaALista()
        {
            AbrirPedido("2004");
            celular.Abrir("Aprovar Compra");
            // Saving closes the order screen; the reloaded list drops 2004 and keeps 2001.
            var tela = celular.Run("type txtObs Compra aprovada", "tap btnSalvar", "screen");
            Assert.DoesNotContain("\"2004\"", tela);
            Assert.Contains("\"2001\"", tela);
        }

        [Fact]
        public void ImprimirSalvaOPdfNoCacheEAbre()
        {
            AbrirPedido("2001");
            // Abrir returns the tap's output, here the intent to view the PDF; the file in the
            // phone's cache folder must start with the %PDF header.
            Assert.Matches("intent: android.intent.action.VIEW application/pdf content://.*/pedidocompra.pdf", celular.Abrir("Imprimir Pedido de Compra"));
            Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(celular.Pasta, "cache", "pedidocompra.pdf")));
        }
    }
}
