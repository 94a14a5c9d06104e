/*
 * Lists the options of one status screen; Tela passes straight through to the data source,
 * choosing which screen's options are fetched.
 */
using QuavaRex.Controller.Compras.DataSources;
using QuavaRex.DominioDto;

namespace QuavaRex.Controller.Compras
{
    public class OpcaoTelaAltStatusCompraListaController : ListaController<OpcaoTelaAltStatusCompraDto, OpcaoTelaAltStatusCompraDataSource>
    {
        public TelaAltStatusDto Tela
        {
            get { return listaDataSource.Tela; }
            set { listaDataSource.Tela = value; }
        }
    }
}
