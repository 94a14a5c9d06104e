using System;
using System.Linq;
using System.Text;
using QuavaRex.DominioDto;
using QuavaRex.ProServer;
using Xunit;

namespace QuavaRex.Tests
{
    /// <summary>
    /// The order server stand-in through the app's client classes. Changes seed orders 1003, 1006 and 2003 only.
    /// </summary>
    public class ProServerTests
    {
        readonly string token = Servidor.Token();
        /// <summary>
        /// These DTOs carry only Codigo, and the screen-scoped calls below are given just these.
        /// </summary>
        static readonly TelaAltStatusDto Tela1 = new TelaAltStatusDto { Codigo = 1 }, Tela2 = new TelaAltStatusDto { Codigo = 2 },
            Tela3 = new TelaAltStatusDto { Codigo = 3 }, Tela4 = new TelaAltStatusDto { Codigo = 4 };

        /// <summary>
        /// Fails the test if the action does not throw; otherwise returns the exception message.
        /// </summary>
        static string Erro(Action acao) => Assert.ThrowsAny<Exception>(acao).Message;

        [Fact]
        public void LoginAceitaOUsuarioERecusaUsuarioOuSenhaErrados()
        {
            var usuario = new LoginApi().Login(Servidor.Usuario, Servidor.Senha);
            Assert.Equal((1, 10, "Maria Aparecida Souza"), (usuario.Codigo, usuario.CodFun, usuario.Nome));
            // A second login gets a token different from the one issued for this instance.
            Assert.NotEqual(token, usuario.Token);

            // An unknown user must be reported as a login problem and a wrong password as a
            // password problem, neither blaming the server.
            var semUsuario = Erro(() => new LoginApi().Login("ninguem", Servidor.Senha)).ToLower();
            Assert.Contains("login", semUsuario);
            Assert.DoesNotContain("senha", semUsuario);
            Assert.DoesNotContain("servidor", semUsuario);
            var senhaErrada = Erro(() => new LoginApi().Login(Servidor.Usuario, "errada")).ToLower();
            Assert.Contains("senha", senhaErrada);
            Assert.DoesNotContain("login", senhaErrada);
            Assert.DoesNotContain("servidor", senhaErrada);
        }

        [Fact]
        public void TelasPaginamEFiltramPeloTituloEOpcoesSaoAsDaTela()
        {
            var api = new CadastroApi(token);
            // Null and empty filters both list every screen: page 0 and page 1 of size 1 give the
            // first and second titles.
            Assert.Equal("Liberação de Pedidos", api.ListarTelaAltStatus(null, 0, 1).Single().Titulo);
            Assert.Equal("Separação e Conferência", api.ListarTelaAltStatus("", 1, 1).Single().Titulo);
            // The upper-case filter still matches "Separação e Conferência", so title matching
            // ignores case.
            Assert.Equal(new[] { 2 }, api.ListarTelaAltStatus("CONFERÊNCIA", 0, 10).Select(t => t.Codigo));
            Assert.Equal(3, api.ListarTelaCompraAltStatus(null, 0, 1).Single().Codigo);
            Assert.Equal(4, api.ListarTelaCompraAltStatus(null, 1, 1).Single().Codigo);
            Assert.Equal(new[] { 4 }, api.ListarTelaCompraAltStatus("receb", 0, 10).Select(t => t.Codigo));

            var opcoes = api.ListarOpcaoTelaAltStatus(Tela1, 0, 10);
            Assert.Equal(new[] { TipoOpcaoTelaAltStatus.AlteracaoStatus, TipoOpcaoTelaAltStatus.ImprimirPedido,
                TipoOpcaoTelaAltStatus.ConferenciaPedido, TipoOpcaoTelaAltStatus.EmissaoNota }, opcoes.Select(o => o.TipoOpcao));
            // Status 3 is the target of the first option on screen 1, the same code the
            // status-change test passes to reach "Liberado".
            Assert.Equal(3, opcoes[0].CodSta);
            // Page 1 of size 3 holding a single option means screen 2 has exactly four options.
            Assert.Equal("Faturar Pedido", api.ListarOpcaoTelaAltStatus(Tela2, 1, 3).Single().Nome);
            Assert.Equal(new[] { (TipoOpcaoTelaAltStatusCompra.AlteracaoStatus, 9), (TipoOpcaoTelaAltStatusCompra.ImprimirPedido, 0) },
                api.ListarOpcaoTelaCompraAltStatus(Tela4, 0, 10).Select(o => (o.TipoOpcao, o.CodSta)));
        }

        [Fact]
        public void PedidosDeVendaDaTelaComItensEHistorico()
        {
            var api = new PedidoApi(token);
            var p0 = api.ListarPedidosDaTela(Tela1, 0, 1).Single();
            var p1 = api.ListarPedidosDaTela(Tela1, 1, 1).Single();
            // Dates come back as dd/MM/yyyy strings and values as decimals.
            Assert.Equal((1001, "02/06/2025", 1, "Mercado Bom Preço Ltda", "Bom Preço", 1, "Digitado", 676.80m),
                (p0.NrPed, p0.DtPed, p0.CodCli, p0.NomeCli, p0.NomeFanCli, p0.CodSta, p0.NomeSta, p0.VlrLiq));
            Assert.Equal((1002, "Aguardando Liberação", 494m), (p1.NrPed, p1.NomeSta, p1.VlrLiq));

            // Two items on page 0 and one on page 1, both with size 2, show that order 1001 has
            // three items: products 1, 2 and 4.
            Assert.Equal(new[] { 1, 2 }, api.ListarItensDoPedido(p0, 0, 2).Select(i => i.CodPro));
            var item = api.ListarItensDoPedido(p0, 1, 2).Single();
            Assert.Equal((4, "Tinta Acrílica Branca 18L", "TIN-18L", 289.9m, 2m), (item.CodPro, item.NomePro, item.RefPro, item.VlrUni, item.QtPro));

            var hist = api.ListarHistoricoStatusDoPedido(p0, 0, 1).Single();
            Assert.Equal(("02/06/2025", Servidor.Usuario, "Digitado"), (hist.Data, hist.LoginUsu, hist.NomeStaNov));
            // An unknown order number is reported in the message.
            Assert.Contains("9999 não encontrado", Erro(() => api.ListarItensDoPedido(new PedidoListaDto { NrPed = 9999 }, 0, 10)));
        }

        [Fact]
        public void PedidosDeCompraDaTelaComItensEHistorico()
        {
            var api = new PedidoCompraApi(token);
            var p0 = api.ListarPedidoCompraDaTela(Tela3, 0, 1).Single();
            var p1 = api.ListarPedidoCompraDaTela(Tela3, 1, 1).Single();
            Assert.Equal((2001, 1, "Distribuidora Paulista de Ferragens Ltda", "DPF Ferragens", "Aguardando Aprovação", 2200m),
                (p0.NrPed, p0.CodFor, p0.NomeFor, p0.NomeFanFor, p0.NomeSta, p0.VlrLiq));
            Assert.Equal((2002, "Digitado", 2100m), (p1.NrPed, p1.NomeSta, p1.VlrLiq));

            // With page size 1, pages 0 and 1 give products 1 and 2 of order 2001.
            Assert.Equal(1, api.ListarItensDoPedidoCompra(p0, 0, 1).Single().CodPro);
            Assert.Equal(2, api.ListarItensDoPedidoCompra(p0, 1, 1).Single().CodPro);
            Assert.Equal("Aguardando Aprovação", api.ListarHistoricoStatusDoPedidoCompra(p0, 0, 10).Single().NomeStaNov);
        }

        [Fact]
        public void AlterarStatusMoveOPedidoEGravaOHistoricoComOLogin()
        {
            var api = new PedidoApi(token);
            // Order 1003 is looked up by number among the first ten on the screen, not by
            // position.
            var ped = api.ListarPedidosDaTela(Tela1, 0, 10).Single(p => p.NrPed == 1003);
            // Moving to status 3 must take the order off screen 1 and put it on screen 2 as
            // "Liberado".
            api.AlterarStatusPedido(ped, 3, "Liberado pelo teste.");
            Assert.DoesNotContain(api.ListarPedidosDaTela(Tela1, 0, 10), p => p.NrPed == 1003);
            Assert.Equal("Liberado", api.ListarPedidosDaTela(Tela2, 0, 10).Single(p => p.NrPed == 1003).NomeSta);
            // Page 1 of size 1 is the second history entry, the one written by this change after
            // the seed entry.
            var hist = api.ListarHistoricoStatusDoPedido(ped, 1, 1).Single();
            Assert.Equal((Servidor.Usuario, "Digitado", "Liberado", "Liberado pelo teste."), (hist.LoginUsu, hist.NomeStaAnt, hist.NomeStaNov, hist.Obs));
            // Data and Hora are checked only for format, because they hold the moment of the
            // change.
            Assert.Matches(@"^\d\d/\d\d/\d{4}$", hist.Data);
            Assert.Matches(@"^\d\d:\d\d:\d\d$", hist.Hora);

            var compra = new PedidoCompraApi(token);
            var pc = compra.ListarPedidoCompraDaTela(Tela3, 0, 10).Single(p => p.NrPed == 2003);
            compra.AlterarStatusPedidoCompra(pc, 8, "Aprovado pelo teste.");
            var histCompra = compra.ListarHistoricoStatusDoPedidoCompra(pc, 0, 10);
            // Index 1 is the entry added by this change; index 0 is the seed's "Aguardando
            // Aprovação" entry.
            Assert.Equal((Servidor.Usuario, "Aguardando Aprovação", "Aprovado"), (histCompra[1].LoginUsu, histCompra[1].NomeStaAnt, histCompra[1].NomeStaNov));
        }

        [Fact]
        public void ConferenciaTrazItensECodigosESalvarSubstituiAsQuantidades()
        {
            var api = new PedidoApi(token);
            var conf = api.ObterConferenciaPedido(1006);
            // Order 1006 starts with products 1, 2 and 4 and nothing checked yet.
            Assert.Equal(new[] { 1, 2, 4 }, conf.Items.Select(i => i.CodPro));
            var item = conf.Items[0];
            Assert.Equal(("7891234500011", "PAR-014", "PS-1/4", 24m, "UN"), (item.CodBar, item.Ref, item.RefFab, item.QtPro, item.Und));
            Assert.Empty(conf.Conferidos);
            // Barcodes carry a volume size and MultVol; one entry is matched by product, the other
            // by barcode.
            Assert.Contains(conf.Codigos, b => b.CodPro == 1 && b.QtVol == 12 && b.MultVol == 1);
            Assert.Contains(conf.Codigos, b => b.CodBar == "7891234500028" && b.QtVol == 6 && b.MultVol == 2);

            SalvarConferencia(api, (1, 24m), (2, 6m));
            // A second save with only product 2 replaces the first save, shown later by the single
            // (2, 12) row.
            SalvarConferencia(api, (2, 12m));
            // Product 3 is not in order 1006, so the save fails and the earlier save stays.
            Assert.Contains("não pertence", Erro(() => SalvarConferencia(api, (3, 1m))));
            var salvo = api.ObterConferenciaPedido(1006).Conferidos.Single();
            Assert.Equal((2, 12m), (salvo.CodPro, salvo.QtPro));
        }

        /// <summary>
        /// Each call targets order 1006 and sends only the given (product, quantity) pairs.
        /// </summary>
        static void SalvarConferencia(PedidoApi api, params (int CodPro, decimal QtPro)[] itens) =>
            api.SalvarConferenciaPedido(new SalvarConferenciaPedidoParamDto
            {
                NrPed = 1006,
                Conferidos = itens.Select(i => new ItemConferidoDto { CodPro = i.CodPro, QtPro = i.QtPro }).ToList(),
            });

        [Fact]
        public void ImpressaoDeVendaEDeCompraEhUmPdf()
        {
            var venda = new PedidoApi(token).ObterImpressaoPedidoPdf(new PedidoListaDto { NrPed = 1001 });
            var compra = new PedidoCompraApi(token).ObterImpressaoPedidoCompraPdf(new PedidoCompraListaDto { NrPed = 2001 });
            // Both prints come back as Base64 text whose decoded bytes start with the PDF header.
            foreach (var pdf in new[] { venda, compra })
                Assert.StartsWith("%PDF", Encoding.ASCII.GetString(Convert.FromBase64String(pdf)));
            Assert.Contains("9999 não encontrado",
                Erro(() => new PedidoCompraApi(token).ObterImpressaoPedidoCompraPdf(new PedidoCompraListaDto { NrPed = 9999 })));
        }

        [Fact]
        public void SelectDevolveAsLinhasEOsLongosViajamCompactados()
        {
            var api = new SqlApi(token);
            // The untyped Select returns a JSON array with one object per row, keyed by column
            // name.
            Assert.Equal("[{\"nome\":\"Digitado\"}]", api.Select("SELECT nome FROM status WHERE codigo = 1"));
            // Column aliases match CodigoBarrasDto property names so the typed Select can fill
            // them.
            var codigos = api.Select<CodigoBarrasDto>("SELECT codpro AS CodPro, codbar AS CodBar, qtvol AS QtVol, multvol AS MultVol FROM codigo_barras ORDER BY codbar");
            Assert.Equal(new[] { (1, 12m, 1), (2, 6m, 2), (4, 1m, 1) }, codigos.Select(c => (c.CodPro, c.QtVol, c.MultVol)));

            // Sixty UNION ALL parts push the query past 1024 characters; i % 5 + 1 cycles product
            // codes, so row 1 reads product 2, "Bucha de Nylon 8mm".
            var longo = string.Join(" UNION ALL ", Enumerable.Range(1, 60)
                .Select(i => $"SELECT {i} AS Codigo, nome AS Titulo FROM produto WHERE codigo = {i % 5 + 1}")) + " ORDER BY Codigo";
            Assert.True(longo.Length > 1024);
            var linhas = api.Select<TelaAltStatusDto>(longo);
            Assert.Equal(Enumerable.Range(1, 60), linhas.Select(l => l.Codigo));
            Assert.Equal("Bucha de Nylon 8mm", linhas[0].Titulo);

            // A non-SELECT statement and a SELECT followed by a second statement are both refused
            // with a message naming SELECT.
            Assert.Contains("SELECT", Erro(() => api.Select("DELETE FROM pedido")));
            Assert.Contains("SELECT", Erro(() => api.Select("SELECT 1; DELETE FROM pedido")));
        }

        [Fact]
        public void TokenNaoEmitidoEAcaoDesconhecidaSaoRecusados()
        {
            // Both a token never issued and a null token are refused.
            Assert.Contains("Token inválido", Erro(() => new SqlApi("ABC123").Select("SELECT 1")));
            Assert.Contains("Token inválido", Erro(() => new PedidoApi(null).ListarPedidosDaTela(Tela1, 0, 10)));
            var api = new CadastroApi(token);
            // A request built by hand for an unknown route is refused with a message naming
            // "cadastro/listargenerica".
            Assert.Contains("cadastro/listargenerica", Erro(() => api.ObterDados(api.CreateRequest("cadastro", "listargenerica", new ListaGenericaParamDto()))));
        }
    }
}
