/*
 * Controls the detail screen of one purchase order opened from a given status screen. The
 * constructor builds the view through the navigation, gives it the order and screen, and routes
 * its actions: items and status history each open another view for the same order, while picking a
 * screen option branches on the option's type. A status-change option opens the status dialog, and
 * when that succeeds this screen closes and OnAlterouPedidoCompra fires so the list behind it can
 * refresh. A print option fetches the order's PDF on a worker thread and passes it to the
 * file-share service.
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
    public class PedidoCompraController
    {
        private readonly TelaAltStatusDto tela;
        private readonly PedidoCompraListaDto pedidoCompra;
        private readonly ITelaCompraNavigation telaNavigation;
        private readonly IPedidoCompraView pedidoCompraView;

        public Action OnAlterouPedidoCompra { get; set; }

        public PedidoCompraController(TelaAltStatusDto tela, PedidoCompraListaDto pedidoCompra, ITelaCompraNavigation telaNavigation)
        {
            this.tela = tela;
            this.pedidoCompra = pedidoCompra;
            this.telaNavigation = telaNavigation;
            this.pedidoCompraView = telaNavigation.CriarPedidoCompraView();
            this.pedidoCompraView.PedidoCompra = this.pedidoCompra;
            this.pedidoCompraView.Tela = tela;
            this.pedidoCompraView.ActionItems = ActionItemsInvoked;
            this.pedidoCompraView.ActionHistoricoStatus = ActionStatusHistoricoInvoked;
            this.pedidoCompraView.ActionSelecionouOpcaoTela = SelecionouOpcaoTela;
        }
        /// <summary>
        /// Only status-change and print options are handled; any other type shows an error naming
        /// the option instead of throwing.
        /// </summary>
        private void SelecionouOpcaoTela(OpcaoTelaAltStatusCompraDto opcao)
        {
            if (opcao.TipoOpcao == TipoOpcaoTelaAltStatusCompra.AlteracaoStatus)
            {
                AlterarStatusPedidoCompra(opcao);
            }
            else if (opcao.TipoOpcao == TipoOpcaoTelaAltStatusCompra.ImprimirPedido)
            {
                ImprimirPedidoCompraPdf();
            }
            else
            {
                pedidoCompraView.ShowError($"Opção não suportada no smartphone: {opcao.Nome}");
            }
        }
        /// <summary>
        /// The wait is hidden before the result is checked because this screen stays open in both
        /// cases. On success the string from the API is passed as-is to SaveAndOpenFile under a
        /// fixed file name and the PDF MIME type.
        /// </summary>
        private async void ImprimirPedidoCompraPdf()
        {
            pedidoCompraView.ShowWait("Aguarde, imprimindo pedido de compra...");
            var taskResult = await Task.Run<ResultTask<string>>(() =>
            {
                var result = new ResultTask<string>();
                try
                {
                    string dados = new PedidoCompraApi(UsuarioContext.TokenProServer).ObterImpressaoPedidoCompraPdf(pedidoCompra);
                    result.Sucesso(dados);
                }
                catch (Exception ex)
                {
                    result.Falha(ex);
                }
                return result;
            });
            pedidoCompraView.HideWait();
            if (taskResult.IsSucesso)
            {
                IocContainer.GetInstance<IFileShare>().SaveAndOpenFile(taskResult.Tag, "pedidocompra.pdf", "application/pdf");
            }
            else
            {
                pedidoCompraView.ShowError(taskResult.ErrorMsg);
            }
        }
        /// <summary>
        /// The two callbacks are chained, so a successful status change first closes the dialog and
        /// then closes this order screen and notifies this controller's owner.
        /// </summary>
        private void AlterarStatusPedidoCompra(OpcaoTelaAltStatusCompraDto opcao)
        {
            var controller = new AlterarStatusPedidoCompraController(telaNavigation, pedidoCompra, opcao);
            controller.OnAlterouStatusPedido = () =>
            {
                pedidoCompraView.CloseView();
                OnAlterouPedidoCompra?.Invoke();
            };
        }
        private void ActionStatusHistoricoInvoked()
        {
            telaNavigation.CriarHistoricoStatusView(pedidoCompra);
        }
        private void ActionItemsInvoked()
        {
            telaNavigation.CriarPedidoCompraItensView(pedidoCompra);
        }

    }
}
