/*
 * Fetches one page of status screens through CadastroApi. Unlike the other data sources, it passes
 * Filtro, so search text narrows the results.
 */
using System.Collections.Generic;
using QuavaRex.Common;
using QuavaRex.DominioDto;
using QuavaRex.ProServer;

namespace QuavaRex.Controller.DataSources
{    
    public class TelasDataSource : BaseDataSource<TelaAltStatusDto>
    {
        public override IList<TelaAltStatusDto> GetPage(int pagina)
        {
            return new CadastroApi(UsuarioContext.TokenProServer).ListarTelaAltStatus(Filtro, pagina, ItensPorPagina);
        }
    }
}
