/*
 * Supplies one page of the options available on the status screen in Tela, fetched through the
 * registration API with the user's token and page size.
 */
using QuavaRex.Controller.DataSources;
using QuavaRex.DominioDto;
using QuavaRex.ProServer;
using System.Collections.Generic;

namespace QuavaRex.Controller.Compras.DataSources
{
    public class OpcaoTelaAltStatusCompraDataSource : BaseDataSource<OpcaoTelaAltStatusCompraDto>
    {
        public TelaAltStatusDto Tela { get; set; }

        public override IList<OpcaoTelaAltStatusCompraDto> GetPage(int pagina)
        {
            return new CadastroApi(UsuarioContext.TokenProServer).ListarOpcaoTelaCompraAltStatus(Tela, pagina, ItensPorPagina);
        }
    }
}
