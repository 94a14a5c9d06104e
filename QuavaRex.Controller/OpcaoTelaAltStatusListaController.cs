/*
 * List controller for a screen's options. Tela is stored on the data source, so assign it after
 * AttachListaView.
 */
using QuavaRex.Common;
using QuavaRex.Controller.DataSources;
using QuavaRex.DominioDto;

namespace QuavaRex.Controller
{
    public class OpcaoTelaAltStatusListaController : ListaController<OpcaoTelaAltStatusDto, OpcaoTelaAltStatusDataSource>
    {
        public TelaAltStatusDto Tela {
            get {
                return listaDataSource.Tela;
            }
            set {
                listaDataSource.Tela = value;
            }    
        }
    }
}
