/*
 * Client for the server's "pedidos" module, using the base-class pattern: build a request, send it
 * with ObterDados, then deserialize Retorno. The listing calls take a screen or an order and page
 * through results with Pagina and Max. The status change, conference save and PDF calls act on a
 * single order number. Methods that return void rely on ObterDados throwing when the server
 * reports a failure.
 */
using Newtonsoft.Json;
using QuavaRex.DominioDto;
using System.Collections.Generic;

namespace QuavaRex.ProServer
{
    public class PedidoApi : ProServerApi
    {
        public PedidoApi(string token)
        {
            Token = token;
        }

        public IList<PedidoListaDto> ListarPedidosDaTela(TelaAltStatusDto tela, int pagina, int qtde)
        {
            var param = new FiltroListaPedidosDaTelaDto() { CodTel = tela.Codigo, Pagina = pagina, Max = qtde };
            var req = CreateRequest("pedidos", "listarpedidosdatela", param);
            var ret = ObterDados(req);
            return JsonConvert.DeserializeObject<IList<PedidoListaDto>>(ret.Retorno);
        }

        public IList<HistoricoStatusPedidoDto> ListarHistoricoStatusDoPedido(PedidoListaDto ped, int pagina, int qtde)
        {
            var param = new FiltroListaNrPedDto() { NrPed = ped.NrPed, Pagina = pagina, Max = qtde };
            var req = CreateRequest("pedidos", "listarhistoricostatusdopedido", param);
            var ret = ObterDados(req);
            return JsonConvert.DeserializeObject<IList<HistoricoStatusPedidoDto>>(ret.Retorno);
        }

        public IList<ItemPedidoListaDto> ListarItensDoPedido(PedidoListaDto ped, int pagina, int qtde)
        {
            var param = new FiltroListaNrPedDto() { NrPed = ped.NrPed, Pagina = pagina, Max = qtde };
            var req = CreateRequest("pedidos", "listaritensdopedido", param);
            var ret = ObterDados(req);
            return JsonConvert.DeserializeObject<IList<ItemPedidoListaDto>>(ret.Retorno);
        }

        /// <summary>
        /// The previous status is taken from ped.CodSta, so ped should hold the order's current
        /// status, and ped itself is not updated after the change.
        /// </summary>
        public void AlterarStatusPedido(PedidoListaDto ped, int codsta, string obs)
        {
            var paramDto = new AlterarStatusPedidoParamDto();
            paramDto.NrPed = ped.NrPed;
            paramDto.CodStaNov = codsta;
            paramDto.CodStaAnt = ped.CodSta;
            paramDto.Obs = obs;

            var req = CreateRequest("pedidos", "alterarstatuspedido", paramDto);
            ObterDados(req);
        }

        public string ObterImpressaoPedidoPdf(PedidoListaDto pedido)
        {
            // Here Dados is the bare order number as text, so 1234 becomes "1234", rather than
            // JSON from the generic overload.
            var req = CreateRequest("pedidos", "obterimpressaopedidopdf");
            req.Dados = $"{pedido.NrPed}";
            var ret = ObterDados(req);
            // Retorno is returned exactly as received, without deserialization.
            return ret.Retorno;
        }

        public ConferenciaPedidoDto ObterConferenciaPedido(int nPed)
        {
            var req = CreateRequest("pedidos", "obterpedidoparaconferencia");
            // Uses the same bare-number encoding as the PDF request.
            req.Dados = $"{nPed}";
            var ret = ObterDados(req);
            return JsonConvert.DeserializeObject<ConferenciaPedidoDto>(ret.Retorno);
        }

        public void SalvarConferenciaPedido(SalvarConferenciaPedidoParamDto conf)
        {
            var req = CreateRequest("pedidos", "salvarconferenciapedido", conf);
            ObterDados(req);
        }
    }
}
