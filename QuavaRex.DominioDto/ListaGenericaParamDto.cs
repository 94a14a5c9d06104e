/*
 * Extends ListaPagedParamDto with a ClassName string alongside the inherited paging and filter
 * fields.
 */
namespace QuavaRex.DominioDto
{
    public class ListaGenericaParamDto : ListaPagedParamDto
    {
        public string ClassName { get; set; }
    }
}
