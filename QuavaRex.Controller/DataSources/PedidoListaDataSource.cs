/*
 * Fetches one page of orders for the screen in Tela through PedidoApi. Tela is set by
 * PedidoListaController, and Filtro is not passed.
 */
using System.Collections.Generic;
using QuavaRex.Common;
using QuavaRex.DominioDto;
using QuavaRex.ProServer;

namespace QuavaRex.Controller.DataSources
{
    public class PedidoListaDataSource : BaseDataSource<PedidoListaDto>
    {
        public TelaAltStatusDto Tela {get;set;}

        public override IList<PedidoListaDto> GetPage(int pagina)
        {
            return new PedidoApi(UsuarioContext.TokenProServer).ListarPedidosDaTela(Tela, pagina, ItensPorPagina);
        }
    }
}
