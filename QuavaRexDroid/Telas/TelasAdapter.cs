/*
 * Supplies rows for status-change screens. The base list adapter handles counting, item access and
 * clicks. This class inflates the screen row layout and creates its view holder.
 */
using Android.Views;
using QuavaRex.DominioDto;
using System;

namespace QuavaRexDroid.Telas
{
    internal class TelasAdapter : BaseAdapterLista<TelaAltStatusDto>
    {
        public TelasAdapter(Func<int> funcCount, Func<int, TelaAltStatusDto> funcGetItem, Action<TelaAltStatusDto> actionItemClick)
            : base(funcCount, funcGetItem, actionItemClick)
        {
        }

        protected override BaseViewHolderLista<TelaAltStatusDto> CriaViewHolder(ViewGroup parent)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_tela, parent, false);
            return new TelaViewHolder(view, this, ActionItemClick);
        }
    }
}
