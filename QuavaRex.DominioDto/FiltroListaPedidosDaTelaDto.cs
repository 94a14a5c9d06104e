/*
 * Adds a CodTel value to the inherited Pagina, Filtro and Max fields.
 */
namespace QuavaRex.DominioDto
{
    public class FiltroListaPedidosDaTelaDto : ListaPagedParamDto
    {
        public int CodTel { get; set; }
    }
}
