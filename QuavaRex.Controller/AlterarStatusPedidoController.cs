/*
 * Opens a status-change view for one order and, when the user saves, sends the chosen option's
 * CodSta and the typed observations to PedidoApi on a worker thread. On success it closes the view
 * and raises OnAlterouStatusPedido. On failure it hides the wait indicator and shows the error,
 * leaving the view open for another try.
 */
using System;
using System.Threading.Tasks;
using QuavaRex.Common;
using QuavaRex.DominioDto;
using QuavaRex.ProServer;
using QuavaRex.View;

namespace QuavaRex.Controller
{
    public class AlterarStatusPedidoController
    {
        public Action OnAlterouStatusPedido { get; set; }

        IAlterarStatusPedidoView view;
        OpcaoTelaAltStatusDto opcao;
        PedidoListaDto pedido;

        public AlterarStatusPedidoController(ITelaNavigation telaNavigation, PedidoListaDto pedido, OpcaoTelaAltStatusDto opcao)
        {
            this.opcao = opcao;
            this.pedido = pedido;

            view = telaNavigation.CriarAlterarStatusPedidoView(pedido, opcao.Nome);            
            view.ActionSalvar = ActionSalvarClick;
        }

        async void ActionSalvarClick()
        {
            view.ShowWait();

            // Any exception from the API call is caught inside the task and carried in the
            // ResultTask, so the code after the await only branches on IsSucesso.
            var result = await Task.Run(()=>
            {
                var result = new ResultTask<string>();
                try
                {                    
                    new PedidoApi(UsuarioContext.TokenProServer).AlterarStatusPedido(pedido, opcao.CodSta, view.Observacoes);
                    result.Sucesso(string.Empty);
                }
                catch(Exception ex)
                {
                    result.Falha(ex);
                }
                return result;
            });

            if(result.IsSucesso) {
                view.CloseView();
                OnAlterouStatusPedido?.Invoke();
            }
            else
            {
                view.HideWait();
                view.ShowError(result.ErrorMsg);
            }
        }
        
    }
}
