using System;
using Android.Views;

using QuavaRex.DominioDto;

namespace QuavaRexDroid.Telas
{
    /// <summary>
    /// Adapter for the options of a sales status screen; the caller owns the data behind the count
    /// and lookup delegates.
    /// </summary>
    public class OpcaoTelaAltStatusListaAdapter : BaseAdapterLista<OpcaoTelaAltStatusDto>
    {
        public OpcaoTelaAltStatusListaAdapter(Func<int> funcCount, Func<int, OpcaoTelaAltStatusDto> funcGetItem, Action<OpcaoTelaAltStatusDto> actionItemClick)
            : base(funcCount, funcGetItem, actionItemClick)
        {
        }

        /// <summary>
        /// The row is the purchase option row: both show only the option's name.
        /// </summary>
        protected override BaseViewHolderLista<OpcaoTelaAltStatusDto> CriaViewHolder(ViewGroup parent)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.OpcaoTelaCompraAltStatusListaItem, parent, false);

            return new OpcaoTelaAltStatusListaViewHolder(itemView, this, ActionItemClick);
        }
    }
}
