/*
 * Supplies one page of purchase status screens matching the base class's Filtro text, using the
 * user's token and page size.
 */
using QuavaRex.Controller.DataSources;
using QuavaRex.DominioDto;
using QuavaRex.ProServer;
using System.Collections.Generic;

namespace QuavaRex.Controller.Compras.DataSources
{
    public class TelasCompraDataSource : BaseDataSource<TelaAltStatusDto>
    {
        public override IList<TelaAltStatusDto> GetPage(int pagina)
        {
            return new CadastroApi(UsuarioContext.TokenProServer).ListarTelaCompraAltStatus(Filtro, pagina, ItensPorPagina);
        }
    }
}
