using System;

namespace QuavaRex.View
{
    /// <summary>
    /// Status change of a purchase order, with the notes typed by the user.
    /// </summary>
    public interface IAlterarStatusPedidoCompraView
    {
        Action ActionSalvar { get; set; }
        string Observacoes { get; }
        void ShowWait();
        void HideWait();
        void CloseView();
        void ShowError(string errorMsg);
    }
}
