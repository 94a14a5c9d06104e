/*
 * Lists the items of a single purchase order. The order given to the fragment is handed to the
 * list controller during setup, and the adapter supplied here builds the item rows. Loading and
 * display come from the base list fragment.
 */
using System;

using Android.Views;
using Android.Widget;
using QuavaRex.Controller.Compras;
using QuavaRex.DominioDto;
using QuavaRex.View;
using QuavaRexDroid.Compras.Adapter;

namespace QuavaRexDroid.Compras
{
    public class FragItensPedidoCompra : BaseFragLista<ItemPedidoCompraListaDto, ItemPedidoCompraListaController>, IPedidoCompraItemsView
    {
        public PedidoCompraListaDto PedidoCompra { get; set; }


        protected override void InitialSetup(View view)
        {
            base.InitialSetup(view);

            // Copied once during setup, so PedidoCompra has to be assigned before the view is set
            // up for the controller to know which order to list.
            ListaController.PedidoCompra = PedidoCompra;
        }

        protected override BaseAdapterLista<ItemPedidoCompraListaDto> CreateAdapter(Func<int> funcCount, Func<int, ItemPedidoCompraListaDto> funcGetItem,
            Action<ItemPedidoCompraListaDto> actionItemClick)
        {
            return new ItemPedidoCompraListaAdapter(funcCount, funcGetItem, actionItemClick);
        }
    }
}
