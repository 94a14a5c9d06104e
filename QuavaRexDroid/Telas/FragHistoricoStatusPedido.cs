using System;
using Android.Views;

using QuavaRex.Controller;
using QuavaRex.DominioDto;
using QuavaRex.View;
using QuavaRexDroid.Compras.Adapter;

namespace QuavaRexDroid.Telas
{
    /// <summary>
    /// History of status changes for a sales order. The rows are those of the purchase history,
    /// whose adapter already takes HistoricoStatusPedidoDto.
    /// </summary>
    public class FragHistoricoStatusPedido : BaseFragLista<HistoricoStatusPedidoDto, HistoricoPedidoListaController>, IHistoricoStatusPedidoView
    {
        public PedidoListaDto Pedido { get; set; }

        protected override void InitialSetup(View view)
        {
            base.InitialSetup(view);

            ListaController.Pedido = Pedido;
        }

        protected override BaseAdapterLista<HistoricoStatusPedidoDto> CreateAdapter(Func<int> funcCount, Func<int, HistoricoStatusPedidoDto> funcGetItem,
            Action<HistoricoStatusPedidoDto> actionItemClick)
        {
            return new HistoricoPedidoCompraListaAdapter(funcCount, funcGetItem, actionItemClick);
        }
    }
}
