/*
 * Lists the purchase orders of one status screen. After the base setup, the screen carried by the
 * attached view is copied into the data source; a view that is not an IListaPedidoCompraView makes
 * the cast throw.
 */
using QuavaRex.Controller.Compras.DataSources;
using QuavaRex.DominioDto;
using QuavaRex.View;

namespace QuavaRex.Controller.Compras
{
    public class PedidoCompraListaController : ListaController<PedidoCompraListaDto, PedidoCompraListaDataSource>
    {
        public override void AttachListaView(IListaView<PedidoCompraListaDto> listaView)
        {
            base.AttachListaView(listaView);
            var listaPedidoView = (IListaPedidoCompraView)listaView;
            this.listaDataSource.Tela = listaPedidoView.Tela;
        }
    }
}
