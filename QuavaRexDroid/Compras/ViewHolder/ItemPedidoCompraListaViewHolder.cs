/*
 * Binds one purchase order item to a list row. The constructor looks up the six text views once,
 * and Mostrar copies the dto's fields into them each time the row shows an item.
 */
using Android.Views;
using Android.Widget;
using QuavaRex.DominioDto;
using System;

namespace QuavaRexDroid.Compras.ViewHolder
{
    /// <summary>
    /// One purchase order item row.
    /// </summary>
    internal class ItemPedidoCompraListaViewHolder : BaseViewHolderLista<ItemPedidoCompraListaDto>
    {
        readonly TextView txtCodPro;
        readonly TextView txtRefPro;
        readonly TextView txtNomePro;
        readonly TextView txtVlrUni;
        readonly TextView txtVlrTot;
        readonly TextView txtQtPro;

        /// <summary>
        /// The row layout must contain all six ids; a missing one leaves its field null, and
        /// Mostrar then throws.
        /// </summary>
        public ItemPedidoCompraListaViewHolder(View view, BaseAdapterLista<ItemPedidoCompraListaDto> adapter, Action<ItemPedidoCompraListaDto> itemClick)
            : base(view, adapter, itemClick)
        {
            txtCodPro = view.FindViewById<TextView>(Resource.Id.txtCodPro);
            txtRefPro = view.FindViewById<TextView>(Resource.Id.txtRefPro);
            txtNomePro = view.FindViewById<TextView>(Resource.Id.txtNomePro);
            txtVlrUni = view.FindViewById<TextView>(Resource.Id.txtVlrUni);
            txtVlrTot = view.FindViewById<TextView>(Resource.Id.txtVlrTot);
            txtQtPro = view.FindViewById<TextView>(Resource.Id.txtQtPro);
        }

        public override void Mostrar(ItemPedidoCompraListaDto obj)
        {
            txtCodPro.Text = Convert.ToString(obj.CodPro);
            txtRefPro.Text = obj.RefPro;
            txtNomePro.Text = obj.NomePro;
            // "C2" and "N2" follow the current culture, so the separators and currency symbol
            // depend on the device locale; a quantity of 1.5 shows as 1.50.
            txtVlrUni.Text = obj.VlrUni.ToString("C2");
            txtQtPro.Text = obj.QtPro.ToString("N2");
            // The total is computed as unit value times quantity. For example, 3.00 × 2 shows
            // 6.00.
            txtVlrTot.Text = (obj.VlrUni * obj.QtPro).ToString("C2");
        }
    }
}
