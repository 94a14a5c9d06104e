/*
 * List screen of a sales order's items. The base list fragment drives ItemPedidoListaController
 * and gets its rows from ItemPedidoListaAdapter; InitialSetup passes the order to the controller
 * after the base setup.
 */
using System;

using Android.Views;
using QuavaRex.Controller;
using QuavaRex.DominioDto;
using QuavaRex.View;

namespace QuavaRexDroid.Telas
{
    /// <summary>
    /// Items of a sales order.
    /// </summary>
    public class FragItensPedido : BaseFragLista<ItemPedidoListaDto, ItemPedidoListaController>, IPedidoItemsView
    {
        public PedidoListaDto Pedido { get; set; }

        protected override void InitialSetup(View view)
        {
            base.InitialSetup(view);

            // Pedido must be set before the view is created, since it reaches the controller only
            // here.
            ListaController.Pedido = Pedido;
        }

        protected override BaseAdapterLista<ItemPedidoListaDto> CreateAdapter(Func<int> funcCount, Func<int, ItemPedidoListaDto> funcGetItem,
            Action<ItemPedidoListaDto> actionItemClick)
        {
            return new ItemPedidoListaAdapter(funcCount, funcGetItem, actionItemClick);
        }
    }
}
