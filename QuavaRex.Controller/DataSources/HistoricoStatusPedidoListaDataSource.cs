/*
 * Fetches one page of status history for the order in Pedido through PedidoApi, using the base
 * page size. Pedido is read on each request, and Filtro is not passed.
 */
using System.Collections.Generic;
using QuavaRex.Common;
using QuavaRex.DominioDto;
using QuavaRex.ProServer;

namespace QuavaRex.Controller.DataSources
{
    public class HistoricoStatusPedidoListaDataSource : BaseDataSource<HistoricoStatusPedidoDto>
    {
        public PedidoListaDto Pedido {get;set;}

        public override IList<HistoricoStatusPedidoDto> GetPage(int pagina)
        {
            return new PedidoApi(UsuarioContext.TokenProServer).ListarHistoricoStatusDoPedido(Pedido, pagina, ItensPorPagina);
        }
    }
}
