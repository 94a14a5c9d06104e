/*
 * Shows the status history of a single purchase order as a list. The base list fragment handles
 * loading and display through its controller. This class only passes the order to that controller
 * and supplies the adapter that builds the history rows.
 */
using System;
using Android.Views;

using QuavaRex.Controller.Compras;
using QuavaRex.DominioDto;
using QuavaRex.View;
using QuavaRexDroid.Compras.Adapter;

namespace QuavaRexDroid.Compras
{
    public class FragHistoricoStatusPedidoCompra : BaseFragLista<HistoricoStatusPedidoDto, HistoricoPedidoCompraListaController>, IHistoricoStatusPedidoCompraView
    {
        public PedidoCompraListaDto PedidoCompra { get; set; }


        protected override void InitialSetup(View view)
        {
            base.InitialSetup(view);

            // The order is copied to the controller once, after the base setup. PedidoCompra must
            // therefore be assigned before the view is set up, and a later reassignment of the
            // property does not reach the controller.
            ListaController.PedidoCompra = PedidoCompra;
        }

        protected override BaseAdapterLista<HistoricoStatusPedidoDto> CreateAdapter(Func<int> funcCount, Func<int, HistoricoStatusPedidoDto> funcGetItem,
            Action<HistoricoStatusPedidoDto> actionItemClick)
        {
            return new HistoricoPedidoCompraListaAdapter(funcCount, funcGetItem, actionItemClick);
        }
    }
}
