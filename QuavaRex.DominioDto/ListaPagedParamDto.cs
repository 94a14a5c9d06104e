/*
 * Adds Pagina to ListaParamDto; FiltroListaNrPedDto, FiltroListaPedidosDaTelaDto and
 * ListaGenericaParamDto derive from it.
 */
namespace QuavaRex.DominioDto
{
    public class ListaPagedParamDto : ListaParamDto
    {
        public int Pagina { get; set; }
    }
}
