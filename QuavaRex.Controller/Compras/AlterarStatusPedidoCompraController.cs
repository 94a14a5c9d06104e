/*
 * Drives the dialog that changes a purchase order's status for one chosen screen option. The
 * constructor has the navigation build the view and hooks the view's save action. On save, a wait
 * indicator shows and the API call runs on a worker thread with the option's status code and the
 * typed observations. Success closes the dialog and then fires OnAlterouStatusPedido; failure
 * hides the wait and shows the error, leaving the dialog open for another try.
 */
using QuavaRex.Common;
using QuavaRex.DominioDto;
using QuavaRex.IOC;
using QuavaRex.ProServer;
using QuavaRex.View;
using System;
using System.Threading.Tasks;

namespace QuavaRex.Controller.Compras
{
    public class AlterarStatusPedidoCompraController
    {
        private IAlterarStatusPedidoCompraView view;
        private OpcaoTelaAltStatusCompraDto opcao;
        private PedidoCompraListaDto pedido;

        public Action OnAlterouStatusPedido { get; set; }

        public AlterarStatusPedidoCompraController(ITelaCompraNavigation telaCompraNavigation, PedidoCompraListaDto pedido, OpcaoTelaAltStatusCompraDto opcao)
        {
            this.opcao = opcao;
            this.pedido = pedido;
            this.view = telaCompraNavigation.CriarAlterarStatusPedidoCompraView(pedido, opcao.Nome);
            this.view.ActionSalvar = ActionSalvarClick;
        }
        private async void ActionSalvarClick()
        {
            view.ShowWait();
            var taskResult = await Task.Run<ResultTask<string>>(() =>
            {
                var result = new ResultTask<string>();
                try
                {
                    new PedidoCompraApi(UsuarioContext.TokenProServer).AlterarStatusPedidoCompra(pedido, opcao.CodSta, view.Observacoes);
                    result.Sucesso(string.Empty);
                }
                catch (Exception ex)
                {
                    // Any exception from the API call is captured here as a failed result, so the
                    // awaiting code always gets a ResultTask back and never needs its own
                    // try/catch.
                    result.Falha(ex);
                }
                return result;
            });
            if (taskResult.IsSucesso)
            {
                view.CloseView();
                OnAlterouStatusPedido?.Invoke();
            }
            else
            {
                view.HideWait();
                view.ShowError(taskResult.ErrorMsg);
            }
        }
    }
}
