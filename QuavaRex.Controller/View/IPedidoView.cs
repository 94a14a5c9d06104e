/*
 * Contract of a sales order screen. The controller gives it the order, the screen and the actions;
 * the view answers with errors, a wait message, and closing.
 */
using System;
using QuavaRex.DominioDto;

namespace QuavaRex.View
{
    /// <summary>
    /// One sales order with its screen options.
    /// </summary>
    public interface IPedidoView
    {
        PedidoListaDto Pedido { get; set; }
        TelaAltStatusDto Tela { get; set; }
        Action ActionItems { get; set; }
        Action ActionHistoricoStatus { get; set; }
        Action<OpcaoTelaAltStatusDto> ActionSelecionouOpcaoTela { get; set; }
        void ShowError(string msg);
        void ShowWait(string msg);
        void HideWait();
        void CloseView();
    }
}
