using System;
using QuavaRex.DominioDto;

namespace QuavaRex.View
{
    /// <summary>
    /// List of the sales orders of one status screen.
    /// </summary>
    public interface IListaPedidoView : IListaView<PedidoListaDto>
    {
        TelaAltStatusDto Tela { get; }
        Func<PedidoListaDto, bool> ResultadoBusca { get; set; }
    }
}
