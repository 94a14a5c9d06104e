/*
 * Binds an order item to its row. The constructor finds the code, reference, name, unit price,
 * quantity and total fields once. Mostrar fills them on every bind and computes the line total
 * from unit price and quantity.
 */
using Android.Views;
using Android.Widget;
using QuavaRex.DominioDto;
using System;

namespace QuavaRexDroid.Telas
{
    internal class ItemPedidoListaViewHolder : BaseViewHolderLista<ItemPedidoListaDto>
    {
        readonly TextView txtCodPro;
        readonly TextView txtRefPro;
        readonly TextView txtNomePro;
        readonly TextView txtVlrUni;
        readonly TextView txtVlrTot;
        readonly TextView txtQtPro;

        public ItemPedidoListaViewHolder(View view, BaseAdapterLista<ItemPedidoListaDto> adapter, Action<ItemPedidoListaDto> itemClick)
            : base(view, adapter, itemClick)
        {
            txtCodPro = view.FindViewById<TextView>(Resource.Id.txtCodPro);
            txtRefPro = view.FindViewById<TextView>(Resource.Id.txtRefPro);
            txtNomePro = view.FindViewById<TextView>(Resource.Id.txtNomePro);
            txtVlrUni = view.FindViewById<TextView>(Resource.Id.txtVlrUni);
            txtVlrTot = view.FindViewById<TextView>(Resource.Id.txtVlrTot);
            txtQtPro = view.FindViewById<TextView>(Resource.Id.txtQtPro);
        }

        public override void Mostrar(ItemPedidoListaDto obj)
        {
            txtCodPro.Text = Convert.ToString(obj.CodPro);
            txtRefPro.Text = obj.RefPro;
            txtNomePro.Text = obj.NomePro;
            txtVlrUni.Text = obj.VlrUni.ToString("C2");
            // "N2" always shows two decimals, so a quantity of 3 appears as 3.00 in the current
            // culture's number format.
            txtQtPro.Text = obj.QtPro.ToString("N2");
            // The total is computed here, not read from the item. For example, a unit price of
            // 2.50 and a quantity of 3 give 7.50, shown as currency.
            txtVlrTot.Text = (obj.VlrUni * obj.QtPro).ToString("C2");
        }
    }
}
