/*
 * Lists an order's line items; PedidoCompra passes straight through to the data source, so setting
 * it picks which order's items are loaded.
 */
using QuavaRex.Controller.Compras.DataSources;
using QuavaRex.DominioDto;

namespace QuavaRex.Controller.Compras
{
    public class ItemPedidoCompraListaController : ListaController<ItemPedidoCompraListaDto, ItemPedidoCompraListaDataSource>
    {
        public PedidoCompraListaDto PedidoCompra
        {
            get { return listaDataSource.PedidoCompra; }
            set { listaDataSource.PedidoCompra = value; }
        }
    }
}
