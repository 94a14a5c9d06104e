/*
 * List controller for an order's items. Pedido lives on the data source, which exists only once
 * AttachListaView has run.
 */
using QuavaRex.Controller.DataSources;
using QuavaRex.DominioDto;

namespace QuavaRex.Controller
{
    public class ItemPedidoListaController : ListaController<ItemPedidoListaDto, ItemPedidoListaDataSource>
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
