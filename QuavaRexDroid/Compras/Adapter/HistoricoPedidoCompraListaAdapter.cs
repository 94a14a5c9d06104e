/*
 * Adapter for a list of HistoricoStatusPedidoDto entries. Count, item lookup and click handling
 * come in as delegates and go straight to the base class; this class only inflates the row layout
 * and wraps it in its view holder.
 */
using System;

using Android.Support.V7.Widget;
using Android.Views;

using QuavaRex.DominioDto;
using QuavaRexDroid.Compras.ViewHolder;

using static Android.Views.View;


namespace QuavaRexDroid.Compras.Adapter
{
    class HistoricoPedidoCompraListaAdapter : BaseAdapterLista<HistoricoStatusPedidoDto>
    {

        public HistoricoPedidoCompraListaAdapter(Func<int> funcCount, Func<int, HistoricoStatusPedidoDto> funcGetItem, Action<HistoricoStatusPedidoDto> actionItemClick)
           : base(funcCount, funcGetItem, actionItemClick)
        {

        }

        protected override BaseViewHolderLista<HistoricoStatusPedidoDto> CriaViewHolder(ViewGroup parent)
        {
            // attachToRoot is false, so the list itself attaches the row.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.HistoricoStatusCompraListaItem, parent, false);

            // The holder gets this adapter and the click action passed to the constructor.
            return new HistoricoStatusPedidoCompraListaViewHolder(itemView, this, ActionItemClick);
        }
    }
}
