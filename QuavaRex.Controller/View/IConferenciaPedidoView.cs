using System;
using QuavaRex.DominioDto;

namespace QuavaRex.View
{
    /// <summary>
    /// Check of a sales order's items against typed product codes or barcodes.
    /// </summary>
    public interface IConferenciaPedidoView
    {
        Action OnShowView { get; set; }
        Action<string, decimal> ActionConferir { get; set; }
        Action ActionCancelar { get; set; }
        Action ActionSalvar { get; set; }
        Action<int> ItemClick { get; set; }
        void ResetCodigo();
        void ShowCodigo(string codigo);
        void ShowWait(string msg);
        void HideWait();
        void CloseView();
        void ShowError(string msg);
        void AtualizarItem(int position);
        void MostraConferencia(ConferenciaPedidoDto conferencia);
    }
}
