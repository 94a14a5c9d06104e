/*
 * Supplies one page of purchase orders belonging to the status screen in Tela, fetched from the
 * server with the user's token and page size.
 */
using QuavaRex.Controller.DataSources;
using QuavaRex.DominioDto;
using QuavaRex.ProServer;
using System.Collections.Generic;

namespace QuavaRex.Controller.Compras.DataSources
{
    public class PedidoCompraListaDataSource : BaseDataSource<PedidoCompraListaDto>
    {
        public TelaAltStatusDto Tela { get; set; }

        public override IList<PedidoCompraListaDto> GetPage(int pagina)
        {
            return new PedidoCompraApi(UsuarioContext.TokenProServer).ListarPedidoCompraDaTela(Tela, pagina, ItensPorPagina);
        }
    }
}
