/*
 * Bundles one NrPed with three lists of the neighboring DTO types; none of the lists is
 * initialized, so each stays null until assigned.
 */
using System.Collections.Generic;

namespace QuavaRex.DominioDto
{
    public class ConferenciaPedidoDto
    {
        public int NrPed { get; set; }

        public IList<ItemConferenciaPedidoDto> Items { get; set; }

        public IList<ItemConferidoDto> Conferidos { get; set; }

        public IList<CodigoBarrasDto> Codigos { get; set;}
    }
}
