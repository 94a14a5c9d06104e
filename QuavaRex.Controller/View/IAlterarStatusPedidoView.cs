using System;

namespace QuavaRex.View
{
    /// <summary>
    /// Status change of a sales order, with the notes typed by the user.
    /// </summary>
    public interface IAlterarStatusPedidoView
    {
        Action ActionSalvar { get; set; }
        string Observacoes { get; }
        void ShowWait();
        void HideWait();
        void CloseView();
        void ShowError(string errorMsg);
    }
}
