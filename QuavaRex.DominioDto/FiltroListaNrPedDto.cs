/*
 * Adds an NrPed filter to the paging and filter fields inherited from ListaPagedParamDto.
 */
namespace QuavaRex.DominioDto
{
    public class FiltroListaNrPedDto : ListaPagedParamDto
    {
        public int NrPed { get; set; }
    }
}
