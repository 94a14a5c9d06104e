/*
 * Supplies one page of line items for the order in PedidoCompra, fetched from the server with the
 * current user's token and the base class's page size.
 */
using QuavaRex.Controller.DataSources;
using QuavaRex.DominioDto;
using QuavaRex.ProServer;
using System.Collections.Generic;

namespace QuavaRex.Controller.Compras.DataSources
{
    public class ItemPedidoCompraListaDataSource : BaseDataSource<ItemPedidoCompraListaDto>
    {
        public PedidoCompraListaDto PedidoCompra { get; set; }

        public override IList<ItemPedidoCompraListaDto> GetPage(int pagina)
        {
            return new PedidoCompraApi(UsuarioContext.TokenProServer).ListarItensDoPedidoCompra(PedidoCompra, pagina, ItensPorPagina);
        }
    }
}
