/*
 * Supplies rows for orders. The base list adapter handles counting, item access and clicks. This
 * class inflates the order row layout and creates its view holder.
 */
using Android.Views;
using QuavaRex.DominioDto;
using System;

namespace QuavaRexDroid.Telas
{
    internal class PedidoListaAdapter : BaseAdapterLista<PedidoListaDto>
    {
        public PedidoListaAdapter(Func<int> funcCount, Func<int, PedidoListaDto> funcGetItem, Action<PedidoListaDto> actionItemClick)
            : base(funcCount, funcGetItem, actionItemClick)
        {
        }

        protected override BaseViewHolderLista<PedidoListaDto> CriaViewHolder(ViewGroup parent)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_pedido_lista, parent, false);
            return new PedidoListaViewHolder(view, this, ActionItemClick);
        }
    }
}
