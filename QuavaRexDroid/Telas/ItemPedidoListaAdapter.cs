/*
 * Supplies rows for order items. Count, item access and click handling come from the base list
 * adapter. This class only inflates the item layout and wraps it in its view holder.
 */
using Android.Views;
using QuavaRex.DominioDto;
using System;

namespace QuavaRexDroid.Telas
{
    internal class ItemPedidoListaAdapter : BaseAdapterLista<ItemPedidoListaDto>
    {
        public ItemPedidoListaAdapter(Func<int> funcCount, Func<int, ItemPedidoListaDto> funcGetItem, Action<ItemPedidoListaDto> actionItemClick)
            : base(funcCount, funcGetItem, actionItemClick)
        {
        }

        protected override BaseViewHolderLista<ItemPedidoListaDto> CriaViewHolder(ViewGroup parent)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_pedido_item, parent, false);
            return new ItemPedidoListaViewHolder(view, this, ActionItemClick);
        }
    }
}
