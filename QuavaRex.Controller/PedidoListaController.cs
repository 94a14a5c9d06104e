/*
 * Creates the data source through the base class, then copies the screen from the view into it.
 * The view must implement IListaPedidoView, or the cast throws.
 */
using QuavaRex.Common;
using QuavaRex.Controller.DataSources;
using QuavaRex.DominioDto;
using QuavaRex.View;

namespace QuavaRex.Controller
{
    public class PedidoListaController : ListaController<PedidoListaDto, PedidoListaDataSource>
    {
        public override void AttachListaView(IListaView<PedidoListaDto> listaView)
        {
            base.AttachListaView(listaView);
            var pedidoListaView = (IListaPedidoView)listaView;
            listaDataSource.Tela = pedidoListaView.Tela;
        }
    }
}
