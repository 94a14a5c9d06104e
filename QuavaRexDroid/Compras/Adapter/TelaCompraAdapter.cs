/*
 * Adapter for TelaAltStatusDto rows. The base class receives the count, lookup and click delegates
 * unchanged; this subclass only inflates the row layout and wraps it in its view holder.
 */
using System;

using Android.Support.V7.Widget;
using Android.Views;

using QuavaRex.DominioDto;
using QuavaRexDroid.Compras.ViewHolder;

using static Android.Views.View;



namespace QuavaRexDroid.Compras.Adapter
{
    class TelaCompraAdapter : BaseAdapterLista<TelaAltStatusDto>
    {

        public TelaCompraAdapter(Func<int> funcCount, Func<int, TelaAltStatusDto> funcGetItem, Action<TelaAltStatusDto> actionItemClick)
           : base(funcCount, funcGetItem, actionItemClick)
        {

        }

        protected override BaseViewHolderLista<TelaAltStatusDto> CriaViewHolder(ViewGroup parent)
        {
            // The row is not attached to the parent here; the list does that.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.TelaCompraListaItem, parent, false);

            // Passes this adapter and the constructor's click action to the holder.
            return new TelaCompraViewHolder(itemView, this, ActionItemClick);
        }
    }
}
