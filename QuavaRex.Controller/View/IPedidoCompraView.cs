/*
 * Contract of a purchase order screen. The controller sets the order, the screen and the three
 * actions; the view shows errors, shows or hides a wait message, and closes itself.
 */
using System;
using QuavaRex.DominioDto;

namespace QuavaRex.View
{
    /// <summary>
    /// One purchase order with its screen options.
    /// </summary>
    public interface IPedidoCompraView
    {
        PedidoCompraListaDto PedidoCompra { get; set; }
        TelaAltStatusDto Tela { get; set; }
        Action ActionItems { get; set; }
        Action ActionHistoricoStatus { get; set; }
        Action<OpcaoTelaAltStatusCompraDto> ActionSelecionouOpcaoTela { get; set; }
        void ShowError(string msg);
        void ShowWait(string msg);
        void HideWait();
        void CloseView();
    }
}
