using System;
using QuavaRex.DominioDto;

namespace QuavaRex.View
{
    /// <summary>
    /// List of the purchase orders of one status screen.
    /// </summary>
    public interface IListaPedidoCompraView : IListaView<PedidoCompraListaDto>
    {
        TelaAltStatusDto Tela { get; }
        Func<PedidoCompraListaDto, bool> ResultadoBusca { get; set; }
    }
}
