/*
 * Binds a status-change option to its row. The name field is found once, in the constructor, and
 * its text is set to the option's name on every bind.
 */
using Android.Views;
using Android.Widget;
using QuavaRex.DominioDto;
using System;

namespace QuavaRexDroid.Compras.ViewHolder
{
    public class OpcaoTelaCompraAltStatusListaViewHolder : BaseViewHolderLista<OpcaoTelaAltStatusCompraDto>
    {
        readonly TextView txtNome;

        public OpcaoTelaCompraAltStatusListaViewHolder(View view, BaseAdapterLista<OpcaoTelaAltStatusCompraDto> adapter, Action<OpcaoTelaAltStatusCompraDto> itemClick)
             : base(view, adapter, itemClick)
        {
            txtNome = view.FindViewById<TextView>(Resource.Id.txtNome);
        }

        public override void Mostrar(OpcaoTelaAltStatusCompraDto obj)
        {
            txtNome.Text = obj.Nome;
        }
    }
}
