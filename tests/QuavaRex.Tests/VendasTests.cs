/*
 * Drives the app's sales screens on the phone harness Celular and checks what the screen shows.
 * Each test gets its own Celular from Celular.Entrar, sends text commands through Run (such as
 * "screen", "search", "tap", "type", "row", "refresh" and "button"), and opens items by their
 * visible text through Abrir. Screen output is matched as lines like id, widget type and quoted
 * text, so the assertions depend on widget ids. Some tests change or read server state directly
 * through PedidoApi with a fresh token, to check that the phone reloads or that its changes
 * reached the server.
 */
using System.IO;
using System.Linq;
using QuavaRex.DominioDto;
using QuavaRex.ProServer;
using Xunit;

namespace QuavaRex.Tests
{
    /// <summary>
    /// The Vendas jobs on the phone. Changes seed orders 1004, 1007 and 1008 only.
    /// </summary>
    public class VendasTests
    {
        /// <summary>
        /// A new Celular for each test instance, so no test starts on a screen left open by another
        /// test.
        /// </summary>
        readonly Celular celular = Celular.Entrar();

        /// <summary>
        /// Opens a screen, then an order on it, both by their visible text.
        /// </summary>
        void AbrirPedido(string tela, string pedido)
        {
            celular.Abrir(tela);
            celular.Abrir(pedido);
        }

        [Fact]
        public void TelasListamEFiltramPelaPesquisa()
        {
            var tela = celular.Run("screen");
            Assert.Contains("\"Liberação de Pedidos\"", tela);
            Assert.Contains("\"Separação e Conferência\"", tela);

            // A search term narrows the list; a bare "search" at the end clears it and restores
            // every screen.
            tela = celular.Run("search conferência", "screen");
            Assert.DoesNotContain("\"Liberação de Pedidos\"", tela);
            Assert.Contains("\"Separação e Conferência\"", tela);
            Assert.Contains("\"Liberação de Pedidos\"", celular.Run("search", "screen"));
        }

        [Fact]
        public void PedidosDaTelaRecarregamAoPuxar()
        {
            celular.Abrir("Separação e Conferência");
            var tela = celular.Run("screen");
            Assert.Contains("txtNomeCli TextView \"Ferragens São Jorge ME\"", tela);
            Assert.Contains("\"1008\"", tela);

            // The status change from 4 to 5 is made outside the phone, so only the pull-to-refresh
            // can take 1008 off the list while 1005 stays.
            new PedidoApi(Servidor.Token()).AlterarStatusPedido(new PedidoListaDto { NrPed = 1008, CodSta = 4 }, 5, "Expedido");
            tela = celular.Run("refresh SwipeRefreshGrid", "screen");
            Assert.DoesNotContain("\"1008\"", tela);
            Assert.Contains("\"1005\"", tela);
        }

        [Fact]
        public void PedidoMostraCabecalhoEOpcoesEAvisaAOpcaoNaoSuportada()
        {
            AbrirPedido("Liberação de Pedidos", "1001");
            var tela = celular.Run("screen");
            Assert.Contains("toolbar Toolbar \"Pedido: 1001 Mercado Bom Preço Ltda\"", tela);
            Assert.Contains("txtStatus TextView \"Digitado\"", tela);
            foreach (var opcao in new[] { "Liberar Pedido", "Imprimir Pedido", "Conferir Pedido", "Emitir Nota Fiscal" })
                Assert.Contains($"txtNome TextView \"{opcao}\"", tela);

            // Abrir returns the dialog text for an option the phone can't run; "button Ok" closes
            // that dialog.
            Assert.Contains("Opção não suportada no smartphone: Emitir Nota Fiscal", celular.Abrir("Emitir Nota Fiscal"));
            celular.Run("button Ok");
        }

        [Fact]
        public void ItensDoPedidoMostramQuantidadeComoNumero()
        {
            AbrirPedido("Liberação de Pedidos", "1001");
            var tela = celular.Run("tap cardItens", "screen");
            Assert.Contains("txtNomePro TextView \"Parafuso Sextavado 1/4 Zincado\"", tela);
            // The quantity is shown as a number with two decimals, "100.00".
            Assert.Contains("txtQtPro TextView \"100.00\"", tela);
        }

        [Fact]
        public void HistoricoDoPedido()
        {
            AbrirPedido("Liberação de Pedidos", "1001");
            var tela = celular.Run("tap cardHistorico", "screen");
            Assert.Contains("txtLogin TextView \"maria\"", tela);
            Assert.Contains("txtObs TextView \"Pedido incluído.\"", tela);
        }

        [Fact]
        public void AlterarStatusFechaOPedidoERecarregaALista()
        {
            AbrirPedido("Liberação de Pedidos", "1004");
            celular.Abrir("Liberar Pedido");
            // Saving the note closes the order and returns to the reloaded list, where 1004 is
            // gone and 1001 remains.
            var tela = celular.Run("type txtObs Cliente aprovou", "tap btnSalvar", "screen");
            Assert.DoesNotContain("\"1004\"", tela);
            Assert.Contains("\"1001\"", tela);

            // Last() reads the newest history entry, which must carry the typed note and the
            // signed-in login.
            var historico = new PedidoApi(Servidor.Token()).ListarHistoricoStatusDoPedido(new PedidoListaDto { NrPed = 1004 }, 0, 50).Last();
            Assert.Equal(("Liberado", "Cliente aprovou", "maria"), (historico.NomeStaNov, historico.Obs, historico.LoginUsu));
        }

        [Fact]
        public void ConferenciaPorCodigoEBarrasSalvaEVoltaAoReabrir()
        {
            AbrirPedido("Separação e Conferência", "1007");
            celular.Abrir("Conferir Pedido");
            // Choosing row 0 fills txtCodigo with that item's product code, 5.
            Assert.Contains("txtCodigo EditText \"5\"", celular.Run("row Grid 0", "screen"));
            // Checks the first item by product code with 20, then a second item by barcode with 1.
            celular.Run("type txtQtde 20", "tap btnConferir", "type txtCodigo 7891234500042", "type txtQtde 1", "tap btnConferir");
            var tela = celular.Run("screen");
            Assert.Contains("txtQtConf TextView \"20\"", tela);
            // Splitting on the highlight text and subtracting one counts highlighted rows: two
            // checked items.
            Assert.Equal(2, tela.Split("background=SkyBlue").Length - 1);

            celular.Run("tap btnSalvar");
            celular.Abrir("1007");
            celular.Abrir("Conferir Pedido");
            // After saving and reopening, both quantities come back; the pattern also accepts a
            // ".0" suffix.
            Assert.Matches("txtQtConf TextView \"20(\\.0)?\"(.|\\n)*txtQtConf TextView \"1(\\.0)?\"", celular.Run("screen"));
        }

        [Fact]
        public void ConferenciaRecusaEntradasInvalidasEConverteVolumes()
        {
            AbrirPedido("Separação e Conferência", "1005");
            celular.Abrir("Conferir Pedido");
            // Runs the commands, closes the error dialog with Ok and returns the output that held
            // the message.
            string Recusa(params string[] comandos)
            {
                var saida = celular.Run(comandos);
                celular.Run("button Ok");
                return saida;
            }
            Assert.Contains("Código do produto não informado", Recusa("tap btnConferir"));
            Assert.Contains("Quantidade não informada", Recusa("type txtCodigo 1", "type txtQtde 0", "tap btnConferir"));
            Assert.Contains("Código não encontrado no pedido: 999", Recusa("type txtCodigo 999", "type txtQtde 1", "tap btnConferir"));

            // MultVol 1 divides by the volume (24 / 12), any other multiplies (2 * 6).
            celular.Run("type txtCodigo 7891234500011", "type txtQtde 24", "tap btnConferir",
                "type txtCodigo 7891234500028", "type txtQtde 2", "tap btnConferir");
            // A lazy pattern finds product 1's row, then its checked 2, then the later checked 12.
            Assert.Matches("txtCodPro TextView \"1\"(.|\\n)*?txtQtConf TextView \"2\"(.|\\n)*?txtQtConf TextView \"12(\\.0)?\"", celular.Run("screen"));
            // Two units of product 3 exceed what order 1005 holds, so the phone refuses them.
            Assert.Contains("A quantidade informada ultrapassa a quantidade do pedido!", Recusa("type txtCodigo 3", "type txtQtde 2", "tap btnConferir"));
            celular.Run("tap btnCancelar");
        }

        [Fact]
        public void ImprimirSalvaOPdfNoCacheEAbre()
        {
            AbrirPedido("Liberação de Pedidos", "1001");
            // Abrir returns the intent the app raised, a PDF view of a content URI ending in
            // pedido.pdf.
            Assert.Matches("intent: android.intent.action.VIEW application/pdf content://.*/pedido.pdf", celular.Abrir("Imprimir Pedido"));
            // The file behind that intent sits in the harness folder's cache and starts with the
            // PDF header.
            Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(celular.Pasta, "cache", "pedido.pdf")));
        }
    }
}
