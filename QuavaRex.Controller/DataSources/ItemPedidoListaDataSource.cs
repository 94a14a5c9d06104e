/*
 * Fetches one page of an order's items for the order in Pedido through PedidoApi, using the base
 * class's page size. Filtro is not passed.
 */
using System.Collections.Generic;
using QuavaRex.Common;
using QuavaRex.DominioDto;
using QuavaRex.ProServer;

namespace QuavaRex.Controller.DataSources
{
    public class ItemPedidoListaDataSource : BaseDataSource<ItemPedidoListaDto>
    {
        public PedidoListaDto Pedido {get;set;}

        public override IList<ItemPedidoListaDto> GetPage(int pagina)
        {
            return new PedidoApi(UsuarioContext.TokenProServer).ListarItensDoPedido(Pedido, pagina, ItensPorPagina);
        }
    }
}
