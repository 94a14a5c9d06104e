/*
 * Binds an order to a list row showing number, date, customer names, status and net value. The
 * fields are looked up once in the constructor and overwritten on every bind.
 */
using Android.Views;
using Android.Widget;
using QuavaRex.DominioDto;
using System;

namespace QuavaRexDroid.Telas
{
    internal class PedidoListaViewHolder : BaseViewHolderLista<PedidoListaDto>
    {
        readonly TextView txtNrPed;
        readonly TextView txtData;
        readonly TextView txtNomeCli;
        readonly TextView txtNomeFanCli;
        readonly TextView txtVlrLiq;
        readonly TextView txtStatus;

        public PedidoListaViewHolder(View view, BaseAdapterLista<PedidoListaDto> adapter, Action<PedidoListaDto> itemClick) : base(view, adapter, itemClick)
        {
            txtNrPed = view.FindViewById<TextView>(Resource.Id.txtNrPed);
            txtData = view.FindViewById<TextView>(Resource.Id.txtData);
            txtNomeCli = view.FindViewById<TextView>(Resource.Id.txtNomeCli);
            txtNomeFanCli = view.FindViewById<TextView>(Resource.Id.txtNomeFanCli);
            txtVlrLiq = view.FindViewById<TextView>(Resource.Id.txtVlrLiq);
            txtStatus = view.FindViewById<TextView>(Resource.Id.txtStatus);
        }

        public override void Mostrar(PedidoListaDto obj)
        {
            // The number is converted to text with the current culture. The net value below is
            // formatted as currency with two decimals.
            txtNrPed.Text = Convert.ToString(obj.NrPed);
            txtData.Text = obj.DtPed;
            txtNomeCli.Text = obj.NomeCli;
            txtNomeFanCli.Text = obj.NomeFanCli;
            txtStatus.Text = obj.NomeSta;
            // Formatted as culture currency with two decimals, so 1500 appears as 1,500.00 with
            // the local symbol.
            txtVlrLiq.Text = obj.VlrLiq.ToString("C2");
        }
    }
}
