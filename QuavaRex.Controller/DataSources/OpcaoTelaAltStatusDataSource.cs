/*
 * Fetches one page of OpcaoTelaAltStatusDto items for the screen in Tela through CadastroApi.
 * Filtro is not passed, so a search only reloads.
 */
using System.Collections.Generic;
using QuavaRex.Common;
using QuavaRex.DominioDto;
using QuavaRex.ProServer;

namespace QuavaRex.Controller.DataSources
{
    public class OpcaoTelaAltStatusDataSource : BaseDataSource<OpcaoTelaAltStatusDto>
    {
        public TelaAltStatusDto Tela {get;set;}

        public override IList<OpcaoTelaAltStatusDto> GetPage(int pagina)
        {
            return new CadastroApi(UsuarioContext.TokenProServer).ListarOpcaoTelaAltStatus(Tela, pagina, ItensPorPagina);
        }
    }
}
