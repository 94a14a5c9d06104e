/*
 * Wraps the server's "cadastro" module. Each method packs its filter and paging arguments into a
 * parameter DTO, sends it through the base class's CreateRequest and ObterDados, and deserializes
 * the JSON in Retorno into a typed list. The token passed to the constructor goes into every
 * request. Any error the server reports surfaces as the exception that ObterDados throws.
 */
using Newtonsoft.Json;
using QuavaRex.DominioDto;
using System.Collections.Generic;

namespace QuavaRex.ProServer
{
    public class CadastroApi : ProServerApi
    {
        public CadastroApi(string token)
        {
            Token = token;
        }

        /// <summary>
        /// Lets the caller name the server-side class to list, but the result is deserialized as a
        /// list of T, so T must match the JSON the server returns for that class.
        /// </summary>
        private IList<T> ListarGenerica<T>(string className, string filtro, int pagina, int qtde)
        {
            var param = new ListaGenericaParamDto();
            param.ClassName = className;
            param.Filtro = filtro;
            param.Pagina = pagina;
            param.Max = qtde;

            var req = CreateRequest("cadastro", "listargenerica", param);

            var ret = ObterDados(req);
            return JsonConvert.DeserializeObject<IList<T>>(ret.Retorno);
        }

        /// <summary>
        /// Only the screen's Codigo is sent, while pagina and itensPorPagina become the Pagina and
        /// Max paging fields.
        /// </summary>
        public IList<OpcaoTelaAltStatusCompraDto> ListarOpcaoTelaCompraAltStatus(TelaAltStatusDto tela, int pagina, int itensPorPagina)
        {
            var param = new FiltroListaPedidosDaTelaDto()
            {
                CodTel = tela.Codigo,
                Pagina = pagina,
                Max = itensPorPagina,
            };

            var req = CreateRequest("cadastro", "listaropcoesdatelacompraaltstatus", param);
            var ret = ObterDados(req);
            return JsonConvert.DeserializeObject<IList<OpcaoTelaAltStatusCompraDto>>(ret.Retorno);
        }


        public IList<TelaAltStatusDto> ListarTelaCompraAltStatus(string filtro, int pagina, int itensPorPagina)
        {
            var param = new ListaPagedParamDto() { Filtro = filtro, Pagina = pagina, Max = itensPorPagina };
            var req = CreateRequest("cadastro", "listartelacompraaltstatus", param);
            var ret = ObterDados(req);
            return JsonConvert.DeserializeObject<IList<TelaAltStatusDto>>(ret.Retorno);
        }

        /// <summary>
        /// Builds the same request as the purchase variant above, but calls
        /// listaropcoesdatelaaltstatus and yields OpcaoTelaAltStatusDto items.
        /// </summary>
        public IList<OpcaoTelaAltStatusDto> ListarOpcaoTelaAltStatus(TelaAltStatusDto tela, int pagina, int qtde)
        {
            var param = new FiltroListaPedidosDaTelaDto() { CodTel = tela.Codigo, Pagina = pagina, Max = qtde };
            var req = CreateRequest("cadastro", "listaropcoesdatelaaltstatus", param);
            var ret = ObterDados(req);
            return JsonConvert.DeserializeObject<IList<OpcaoTelaAltStatusDto>>(ret.Retorno);
        }

        public IList<TelaAltStatusDto> ListarTelaAltStatus(string filtro, int pagina, int qtde)
        {
            var param = new ListaPagedParamDto() { Filtro = filtro, Pagina = pagina, Max = qtde };
            var req = CreateRequest("cadastro", "listartelaaltstatus", param);
            var ret = ObterDados(req);
            return JsonConvert.DeserializeObject<IList<TelaAltStatusDto>>(ret.Retorno);
        }


    }
}
