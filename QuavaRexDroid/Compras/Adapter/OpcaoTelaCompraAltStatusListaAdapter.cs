/*
 * Adapter for OpcaoTelaAltStatusCompraDto options. The caller's count, lookup and click delegates
 * go unchanged to the base class; the only work here is inflating the option row layout and
 * wrapping it in the matching view holder.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;

using QuavaRex.DominioDto;
using QuavaRexDroid.Compras.ViewHolder;


using static Android.Views.View;

namespace QuavaRexDroid.Compras.Adapter
{
    public class OpcaoTelaCompraAltStatusListaAdapter : BaseAdapterLista<OpcaoTelaAltStatusCompraDto>
    {
        public OpcaoTelaCompraAltStatusListaAdapter(Func<int> funcCount, Func<int, OpcaoTelaAltStatusCompraDto> funcGetItem, Action<OpcaoTelaAltStatusCompraDto> actionItemClick)
            : base(funcCount, funcGetItem, actionItemClick)
        {

        }

        protected override BaseViewHolderLista<OpcaoTelaAltStatusCompraDto> CriaViewHolder(ViewGroup parent)
        {
            // Inflated without attaching to the parent; the list attaches the row itself.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.OpcaoTelaCompraAltStatusListaItem, parent, false);

            // The click action from the constructor goes with this adapter to the holder.
            return new OpcaoTelaCompraAltStatusListaViewHolder(itemView, this, ActionItemClick);
        }
    }
}
