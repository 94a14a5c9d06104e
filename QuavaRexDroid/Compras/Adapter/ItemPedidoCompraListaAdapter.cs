/*
 * Adapter for ItemPedidoCompraListaDto rows. The delegates for item count, item lookup and click
 * go unchanged to the base class; this subclass only chooses the row layout and its view holder.
 */
using System;

using Android.Support.V7.Widget;
using Android.Views;

using QuavaRex.DominioDto;
using QuavaRexDroid.Compras.ViewHolder;

using static Android.Views.View;



namespace QuavaRexDroid.Compras.Adapter
{
    class ItemPedidoCompraListaAdapter : BaseAdapterLista<ItemPedidoCompraListaDto>
    {

        public ItemPedidoCompraListaAdapter(Func<int> funcCount, Func<int, ItemPedidoCompraListaDto> funcGetItem, Action<ItemPedidoCompraListaDto> actionItemClick)
           : base(funcCount, funcGetItem, actionItemClick)
        {

        }

        protected override BaseViewHolderLista<ItemPedidoCompraListaDto> CriaViewHolder(ViewGroup parent)
        {
            // The row is inflated against the parent without attaching, leaving attachment to the
            // list.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ItemPedidoCompraListaItem, parent, false);

            // Hands the holder this adapter and the caller's click action.
            return new ItemPedidoCompraListaViewHolder(itemView, this, ActionItemClick);
        }
    }
}
