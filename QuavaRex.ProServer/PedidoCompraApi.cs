/*
 * Follows PedidoApi's request pattern for the "pedidocompra" module. Each call builds its
 * parameters and posts them with ObterDados. The listing calls deserialize Retorno into a typed
 * list, and the printout returns Retorno unchanged. Status history reuses
 * HistoricoStatusPedidoDto, and status changes reuse AlterarStatusPedidoParamDto.
 */
using Newtonsoft.Json;
using QuavaRex.DominioDto;
using System.Collections.Generic;

namespace QuavaRex.ProServer
{
    public class PedidoCompraApi : ProServerApi
    {
        public PedidoCompraApi(string tokenProServer)
        {
            this.Token = tokenProServer;
        }


        public string ObterImpressaoPedidoCompraPdf(PedidoCompraListaDto pedido)
        {
            var req = CreateRequest("pedidocompra", "obterimpressaopedidocomprapdf");
            // The order number is sent as plain text in Dados instead of serialized JSON.
            req.Dados = $"{pedido.NrPed}";
            var ret = ObterDados(req);
            return ret.Retorno;
        }

        public IList<PedidoCompraListaDto> ListarPedidoCompraDaTela(TelaAltStatusDto tela, int pagina, int itensPorPagina)
        {
            // The paging arguments map to Pagina and Max, and only the screen's Codigo identifies
            // the screen.
            var param = new FiltroListaPedidosDaTelaDto() { CodTel = tela.Codigo, Pagina = pagina, Max = itensPorPagina };
            var req = CreateRequest("pedidocompra", "listarpedidocompradatela", param);
            var ret = ObterDados(req);
            return JsonConvert.DeserializeObject<IList<PedidoCompraListaDto>>(ret.Retorno);
        }

        public IList<ItemPedidoCompraListaDto> ListarItensDoPedidoCompra(PedidoCompraListaDto pedidoCompra, int pagina, int itensPorPagina)
        {
            var param = new FiltroListaNrPedDto() { NrPed = pedidoCompra.NrPed, Pagina = pagina, Max = itensPorPagina };
            var req = CreateRequest("pedidocompra", "listaritensdopedidocompra", param);
            var ret = ObterDados(req);
            return JsonConvert.DeserializeObject<IList<ItemPedidoCompraListaDto>>(ret.Retorno);
        }

        public IList<HistoricoStatusPedidoDto> ListarHistoricoStatusDoPedidoCompra(PedidoCompraListaDto pedido, int pagina, int itensPorPagina)
        {

            var param = new FiltroListaNrPedDto() { NrPed = pedido.NrPed, Pagina = pagina, Max = itensPorPagina };
            var req = CreateRequest("pedidocompra", "listarhistoricostatusdopedidocompra", param);
            var ret = ObterDados(req);
            return JsonConvert.DeserializeObject<IList<HistoricoStatusPedidoDto>>(ret.Retorno);
        }

        public void AlterarStatusPedidoCompra(PedidoCompraListaDto pedido, int codSta, string observacoes)
        {
            var paramDto = new AlterarStatusPedidoParamDto();
            paramDto.NrPed = pedido.NrPed;
            paramDto.CodStaNov = codSta;
            // The old status comes from pedido.CodSta, so an outdated pedido sends an outdated
            // previous status, and pedido is left unchanged afterwards.
            paramDto.CodStaAnt = pedido.CodSta;
            paramDto.Obs = observacoes;

            var req = CreateRequest("pedidocompra", "alterarstatuspedidocompra", paramDto);
            // The response is discarded, and a failure reported by the server arrives as an
            // exception from ObterDados.
            ObterDados(req);
        }
    }
}
