/*
 * Binds a single status-history entry to its row. It finds the row's six text fields once, in the
 * constructor. Mostrar then fills them from the entry each time the row is bound or reused.
 */
using Android.Views;
using Android.Widget;
using QuavaRex.DominioDto;
using System;

namespace QuavaRexDroid.Compras.ViewHolder
{
    class HistoricoStatusPedidoCompraListaViewHolder : BaseViewHolderLista<HistoricoStatusPedidoDto>
    {
        TextView txtData;
        TextView txtHora;
        TextView txtStatusAnt;
        TextView txtStatus;
        TextView txtLogin;
        TextView txtObs;

        public HistoricoStatusPedidoCompraListaViewHolder(View view, BaseAdapterLista<HistoricoStatusPedidoDto> adapter, Action<HistoricoStatusPedidoDto> itemClick) 
            : base(view, adapter, itemClick)
        {
            txtData = view.FindViewById<TextView>(Resource.Id.txtData);
            txtHora = view.FindViewById<TextView>(Resource.Id.txtHora);
            txtStatusAnt = view.FindViewById<TextView>(Resource.Id.txtStatusAnt);
            txtStatus = view.FindViewById<TextView>(Resource.Id.txtStatus);
            txtLogin = view.FindViewById<TextView>(Resource.Id.txtLogin);
            txtObs = view.FindViewById<TextView>(Resource.Id.txtObs);
        }

        /// <summary>
        /// Overwrites every field on each call, so a recycled row never keeps text from the entry
        /// it showed before.
        /// </summary>
        public override void Mostrar(HistoricoStatusPedidoDto obj)
        {
            txtData.Text = obj.Data;
            txtHora.Text = obj.Hora;
            txtStatusAnt.Text = obj.NomeStaAnt;
            txtStatus.Text = obj.NomeStaNov;
            txtLogin.Text = obj.LoginUsu;
            txtObs.Text = obj.Obs;
        }
    }
}
