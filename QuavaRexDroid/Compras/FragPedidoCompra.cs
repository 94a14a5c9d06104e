/*
 * Shows the header of one purchase order: number, date, supplier, status and net value. The same
 * screen embeds the status-option list fragment and has two cards that open the order's items and
 * its status history. When the view is created, the child options fragment is given the screen and
 * a selection callback. The fields are then looked up and filled from PedidoCompra. Option
 * selections and card clicks are passed on to the Action properties, and the wait methods switch
 * between the data panel and the waiting panel.
 */
using System;
using Android.Views;
using Android.Widget;
using QuavaRex.DominioDto;
using QuavaRex.View;
using QuavaRexDroid.Common;
using Android.Support.V7.Widget;

namespace QuavaRexDroid.Compras
{
    public class FragPedidoCompra : FragmentNavegador, IPedidoCompraView
    {
        private TextView txtNrPed;
        private TextView txtDtPed;
        private TextView txtNomeFor;
        private TextView txtStatus;
        private TextView txtVlrLiq;
        private LinearLayout pnlAguarde;
        private LinearLayout pnlDados;
        private TextView txtMsg;
        private Android.Support.V7.Widget.Toolbar toolbarPed;

        /// <summary>
        /// Read in OnCreateView; it must be set by then, or MostrarPedidoCompra dereferences null.
        /// </summary>
        public PedidoCompraListaDto PedidoCompra { get; set; }
        /// <summary>
        /// Passed to the embedded options fragment when the view is created, so it must be assigned
        /// before then.
        /// </summary>
        public TelaAltStatusDto Tela { get; set; }
        /// <summary>
        /// Invoked with the option chosen in the embedded options list. If it is null, the
        /// selection is ignored.
        /// </summary>
        public Action<OpcaoTelaAltStatusCompraDto> ActionSelecionouOpcaoTela { get; set; }
        public Action ActionItems { get; set; }
        public Action ActionHistoricoStatus { get; set; }

        /// <summary>
        /// Requires PedidoCompra and every field to be set. It is therefore called at the end of
        /// OnCreateView, after the lookups.
        /// </summary>
        void MostrarPedidoCompra()
        {
            toolbarPed.Title = $"Pedido: {PedidoCompra.NrPed} {PedidoCompra.NomeFor}";
            txtNrPed.Text = Convert.ToString(PedidoCompra.NrPed);
            txtDtPed.Text = PedidoCompra.DtPed;
            txtNomeFor.Text = PedidoCompra.NomeFor;
            txtStatus.Text = PedidoCompra.NomeSta;
            // Formats the value as currency with two decimals in the current culture. For example,
            // 1234.5 becomes 1,234.50 with the culture's currency symbol and separators.
            txtVlrLiq.Text = PedidoCompra.VlrLiq.ToString("C2");
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.frag_pedido_compra, container, false);

            // The options fragment is declared in this layout, so it is looked up through
            // ChildFragmentManager after inflation.
            var frag = (FragOpcoesTelaCompra)ChildFragmentManager
                .FindFragmentById(Resource.Id.fragOpcoesTela);
            frag.Tela = Tela;
            // Every option chosen in the embedded list is routed to fragOpcoesTelaSelecionouOpcao.
            frag.ResultadoBusca = fragOpcoesTelaSelecionouOpcao;

            txtMsg = view.FindViewById<TextView>(Resource.Id.txtMsg);
            pnlDados = view.FindViewById<LinearLayout>(Resource.Id.pnlDados);
            pnlAguarde = view.FindViewById<LinearLayout>(Resource.Id.pnlAguarde);
            // Starts with the waiting panel hidden, so the order data shows until ShowWait is
            // called.
            pnlAguarde.Visibility = ViewStates.Gone;

            toolbarPed = view.FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            txtNrPed = view.FindViewById<TextView>(Resource.Id.txtNrPed);
            txtDtPed = view.FindViewById<TextView>(Resource.Id.txtDtPed);
            txtNomeFor = view.FindViewById<TextView>(Resource.Id.txtNomeFor);
            txtStatus = view.FindViewById<TextView>(Resource.Id.txtStatus);
            txtVlrLiq = view.FindViewById<TextView>(Resource.Id.txtVlrLiq);

            var fragItensPed = view.FindViewById<CardView>(Resource.Id.cardItens);
            fragItensPed.Click += FragItensPedClick;

            var fragHistoricoPed = view.FindViewById<CardView>(Resource.Id.cardHistorico);
            fragHistoricoPed.Click += FragHistoricoPedClick;
            // Runs only after all the views have been looked up, because it writes into them.
            MostrarPedidoCompra();
            return view;
        }

        /// <summary>
        /// Forwards the option to ActionSelecionouOpcaoTela and returns false for every option.
        /// </summary>
        private bool fragOpcoesTelaSelecionouOpcao(OpcaoTelaAltStatusCompraDto opcao)
        {
            ActionSelecionouOpcaoTela?.Invoke(opcao);
            return false;
        }

        private void FragHistoricoPedClick(object sender, EventArgs e)
        {
            ActionHistoricoStatus?.Invoke();
        }

        private void FragItensPedClick(object sender, EventArgs e)
        {
            ActionItems?.Invoke();
        }


        public void ShowError(string msg)
        {
            DialogBuilder.MessageBox(Context, msg);
        }

        public void CloseView()
        {
            Navegador.CloseFragment(this);
        }

        /// <summary>
        /// Puts the message on screen and swaps the data panel for the waiting panel. HideWait
        /// reverses this.
        /// </summary>
        public void ShowWait(string msg)
        {
            txtMsg.Text = msg;
            pnlDados.Visibility = ViewStates.Gone;
            pnlAguarde.Visibility = ViewStates.Visible;
        }

        public void HideWait()
        {
            pnlDados.Visibility = ViewStates.Visible;
            pnlAguarde.Visibility = ViewStates.Gone;
        }
    }
}
