/*
 * Carries an NrPed and a Conferidos list, which stays null unless a caller assigns it.
 */
using System.Collections.Generic;

namespace QuavaRex.DominioDto
{
    public class SalvarConferenciaPedidoParamDto
    {
        public int NrPed { get; set; }
        public IList<ItemConferidoDto> Conferidos { get; set; }
    }
}
