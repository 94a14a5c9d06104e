/*
 * Lists an order's status history; PedidoCompra reads and writes straight through to the data
 * source, so setting it picks which order later pages load.
 */
using QuavaRex.Controller.Compras.DataSources;
using QuavaRex.DominioDto;

namespace QuavaRex.Controller.Compras
{
    public class HistoricoPedidoCompraListaController : ListaController<HistoricoStatusPedidoDto, HistoricoStatusPedidoCompraListaDataSource>
    {
        public PedidoCompraListaDto PedidoCompra
        {
            get { return listaDataSource.PedidoCompra; }
            set { listaDataSource.PedidoCompra = value; }
        }
    }
}
