/*
 * Row holder for a sales status option. The base class keeps the adapter and the click action;
 * this class finds the name field once, and Mostrar writes the option's name into it.
 */
using Android.Views;
using Android.Widget;
using QuavaRex.DominioDto;
using System;

namespace QuavaRexDroid.Telas
{
    /// <summary>
    /// One sales status option row, showing only its name.
    /// </summary>
    public class OpcaoTelaAltStatusListaViewHolder : BaseViewHolderLista<OpcaoTelaAltStatusDto>
    {
        readonly TextView txtNome;

        public OpcaoTelaAltStatusListaViewHolder(View view, BaseAdapterLista<OpcaoTelaAltStatusDto> adapter, Action<OpcaoTelaAltStatusDto> itemClick)
             : base(view, adapter, itemClick)
        {
            // The row layout must contain txtNome; it is found once per holder and reused for
            // every option shown.
            txtNome = view.FindViewById<TextView>(Resource.Id.txtNome);
        }

        public override void Mostrar(OpcaoTelaAltStatusDto obj)
        {
            txtNome.Text = obj.Nome;
        }
    }
}
