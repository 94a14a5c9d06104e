/*
 * Binds a purchase order to a list row. The constructor looks up the number, date, supplier names,
 * status and net value fields once. Mostrar writes all of them on every bind, so reused rows show
 * only the current order.
 */
using Android.Views;
using Android.Widget;
using QuavaRex.DominioDto;
using System;

namespace QuavaRexDroid.Compras.ViewHolder
{
    public class PedidoCompraListaViewHolder: BaseViewHolderLista<PedidoCompraListaDto>
    {
        readonly TextView txtNrPed;
        readonly TextView txtData;
        readonly TextView txtNomeFor;
        readonly TextView txtNomeFanFor;
        readonly TextView txtVlrLiq;
        readonly TextView txtStatus;

        public PedidoCompraListaViewHolder(View view, BaseAdapterLista<PedidoCompraListaDto> adapter, Action<PedidoCompraListaDto> itemClick)
            : base(view, adapter, itemClick)
        {
            txtNrPed = view.FindViewById<TextView>(Resource.Id.txtNrPed);
            txtData = view.FindViewById<TextView>(Resource.Id.txtData);
            txtNomeFor = view.FindViewById<TextView>(Resource.Id.txtNomeFor);
            txtNomeFanFor = view.FindViewById<TextView>(Resource.Id.txtNomeFanFor);
            txtVlrLiq = view.FindViewById<TextView>(Resource.Id.txtVlrLiq);
            txtStatus = view.FindViewById<TextView>(Resource.Id.txtStatus);
        }

        public override void Mostrar(PedidoCompraListaDto obj)
        {
            // The number is converted to text with Convert.ToString, which uses the current
            // culture.
            txtNrPed.Text = Convert.ToString(obj.NrPed);
            txtData.Text = obj.DtPed;
            txtNomeFor.Text = obj.NomeFor;
            txtNomeFanFor.Text = obj.NomeFanFor;
            txtStatus.Text = obj.NomeSta;
            // Shown as culture currency with two decimals, so 99.9 appears as 99.90 with the local
            // symbol.
            txtVlrLiq.Text = obj.VlrLiq.ToString("C2");
        }
    }
}
