/*
 * Binds a status-change screen to a row that shows only the screen's title.
 */
using Android.Views;
using Android.Widget;
using QuavaRex.DominioDto;
using System;

namespace QuavaRexDroid.Compras.ViewHolder
{
    class TelaCompraViewHolder : BaseViewHolderLista<TelaAltStatusDto>
    {
        private TextView txtTitulo;

        public TelaCompraViewHolder(View view, BaseAdapterLista<TelaAltStatusDto> adapter, Action<TelaAltStatusDto> itemClick) 
            : base(view, adapter, itemClick)
        {
            txtTitulo = view.FindViewById<TextView>(Resource.Id.txtTitulo);
        }

        public override void Mostrar(TelaAltStatusDto obj)
        {
            txtTitulo.Text = obj.Titulo;
        }
    }
}
