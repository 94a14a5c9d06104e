/*
 * List controller for an order's status history. Pedido is stored on the data source, so it can be
 * set only after AttachListaView has created it.
 */
using QuavaRex.Controller.DataSources;
using QuavaRex.DominioDto;

namespace QuavaRex.Controller
{
    public class HistoricoPedidoListaController : ListaController<HistoricoStatusPedidoDto, HistoricoStatusPedidoListaDataSource>
    {
        public PedidoListaDto Pedido {
            get {
                return listaDataSource.Pedido;
            }
            set {
                listaDataSource.Pedido = value;
            }
        }
    }
}
