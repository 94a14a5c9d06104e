/*
 * Binds a status-change screen to a row showing its title. The title field is looked up once and
 * rewritten on every bind.
 */
using Android.Views;
using Android.Widget;
using QuavaRex.DominioDto;
using System;

namespace QuavaRexDroid.Telas
{
    internal class TelaViewHolder : BaseViewHolderLista<TelaAltStatusDto>
    {
        private TextView txtTitulo;

        public TelaViewHolder(View view, BaseAdapterLista<TelaAltStatusDto> adapter, Action<TelaAltStatusDto> itemClick) 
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
