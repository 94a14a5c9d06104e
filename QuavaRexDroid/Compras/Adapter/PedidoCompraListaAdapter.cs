/*
 * Adapter for PedidoCompraListaDto rows. Count, lookup and click delegates are forwarded untouched
 * to the base class; this class only inflates the row and pairs it with its view holder.
 */
using System;

using Android.Support.V7.Widget;
using Android.Views;

using QuavaRex.DominioDto;
using QuavaRexDroid.Compras.ViewHolder;

using static Android.Views.View;



namespace QuavaRexDroid.Compras.Adapter
{
    class PedidoCompraListaAdapter : BaseAdapterLista<PedidoCompraListaDto>
    {

        public PedidoCompraListaAdapter(Func<int> funcCount, Func<int, PedidoCompraListaDto> funcGetItem, Action<PedidoCompraListaDto> actionItemClick)
           : base(funcCount, funcGetItem, actionItemClick)
        {

        }

        protected override BaseViewHolderLista<PedidoCompraListaDto> CriaViewHolder(ViewGroup parent)
        {
            // attachToRoot is false, so the list attaches the inflated row.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.PedidoCompraListaItem, parent, false);

            // Gives the holder this adapter and the caller's click action.
            return new PedidoCompraListaViewHolder(itemView, this, ActionItemClick);
        }
    }
}
