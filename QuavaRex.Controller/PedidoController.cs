/*
 * Shows one order for a status screen and turns the view's requests into actions. Item and history
 * views are opened through navigation. A chosen screen option starts a status change, starts a
 * check of the order, or prints the order as a PDF. The status change and the check run in their
 * own controllers; when either finishes, this view is closed and OnAlterouPedido is raised.
 * Printing fetches the document on a worker thread and hands it to the platform file sharer.
 */
using QuavaRex.Common;
using QuavaRex.DominioDto;
using QuavaRex.IOC;
using QuavaRex.ProServer;
using QuavaRex.View;
using System;
using System.Threading.Tasks;

namespace QuavaRex.Controller
{
    public class PedidoController
    {
        public Action OnAlterouPedido {get;set;}
        
        PedidoListaDto pedido;
        TelaAltStatusDto tela;
        IPedidoView pedidoView;
        ITelaNavigation telaNavigation;

        public PedidoController(TelaAltStatusDto tela, PedidoListaDto pedido, ITelaNavigation telaNavigation)
        {
            this.tela = tela;
            this.pedido = pedido;
            this.telaNavigation = telaNavigation;
            pedidoView = telaNavigation.CriarPedidoView();
            pedidoView.Pedido = pedido;
            pedidoView.Tela = tela;
            pedidoView.ActionItems = ActionItemsInvoked;
            pedidoView.ActionHistoricoStatus = ActionStatusHistoricoInvoked;
            pedidoView.ActionSelecionouOpcaoTela = SelecionouOpcaoTela;
        }

        void SelecionouOpcaoTela(OpcaoTelaAltStatusDto opcao)
        {
            // Options are dispatched by TipoOpcao. Any other type is reported to the user with the
            // option's name rather than being ignored.
            if(opcao.TipoOpcao == TipoOpcaoTelaAltStatus.AlteracaoStatus){
                AlterarStatusPedido(opcao);
                return;
            }
            if(opcao.TipoOpcao == TipoOpcaoTelaAltStatus.ConferenciaPedido){
                ConferenciaPedido();
                return;
            }
            if(opcao.TipoOpcao == TipoOpcaoTelaAltStatus.ImprimirPedido){
                ImprimirPedidoPdf();
                return;
            }
            pedidoView.ShowError($"Opção não suportada no smartphone: {opcao.Nome}");
        }

        async void ImprimirPedidoPdf()
        {
            pedidoView.ShowWait("Aguarde, imprimindo pedido...");
            var result = await Task.Run(()=>
            {
                var result = new ResultTask<string>();
                try
                {
                    var base64 = new PedidoApi(UsuarioContext.TokenProServer).ObterImpressaoPedidoPdf(pedido);
                    result.Sucesso(base64);
                }
                catch(Exception ex)
                {
                    result.Falha(ex);
                }
                return result;
            });
            pedidoView.HideWait();
            if(result.IsSucesso){
                // The returned string goes straight to IFileShare, which saves it as pedido.pdf
                // with the PDF media type and opens it.
                IocContainer.GetInstance<IFileShare>().SaveAndOpenFile(result.Tag, "pedido.pdf", "application/pdf");
            }else {
                pedidoView.ShowError(result.ErrorMsg);
            }
        }

        void ConferenciaPedido(){
            // The child controller's constructor creates its own view; this method only hooks its
            // completion.
            var conferenciaController = new ConferenciaPedidoController(telaNavigation, pedido);
            conferenciaController.OnConferiuPedido = ()=>
            {
                pedidoView.CloseView();
                OnAlterouPedido?.Invoke();
            };
        }

        void AlterarStatusPedido(OpcaoTelaAltStatusDto opcao)
        {
            var altStatusController = new AlterarStatusPedidoController(telaNavigation, pedido, opcao);
            altStatusController.OnAlterouStatusPedido = ()=>
            {                
                pedidoView.CloseView();
                OnAlterouPedido?.Invoke();
            };
        }

        void ActionStatusHistoricoInvoked()
        {
            // History and item views receive only the order; no controller here tracks them.
            telaNavigation.CriarHistoricoStatusView(pedido);
        }

        void ActionItemsInvoked()
        {
            telaNavigation.CriarPedidoItensView(pedido);
        }        
    }
}
