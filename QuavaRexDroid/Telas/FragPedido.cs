/*
 * Android detail screen of one sales order. OnCreateView finds the options fragment from the
 * layout, gives it the screen and a pick callback, finds the widgets and fills the header from
 * Pedido. Card clicks and option picks go out through the three action delegates. The controller
 * answers with ShowWait, HideWait, ShowError or CloseView.
 */
using System;
using Android.Views;
using Android.Widget;
using QuavaRex.DominioDto;
using QuavaRex.View;
using Android.Support.V7.Widget;

namespace QuavaRexDroid.Telas
{
    /// <summary>
    /// Sales order detail: header fields, the status options child fragment, and cards that open
    /// the items and the history.
    /// </summary>
    public class FragPedido : FragmentNavegador, IPedidoView
    {
        private TextView txtNrPed;
        private TextView txtDtPed;
        private TextView txtNomeCli;
        private TextView txtStatus;
        private TextView txtVlrLiq;
        private LinearLayout pnlAguarde;
        private LinearLayout pnlDados;
        private TextView txtMsg;
        private Android.Support.V7.Widget.Toolbar toolbarPed;

        public PedidoListaDto Pedido { get; set; }
        public TelaAltStatusDto Tela { get; set; }
        public Action<OpcaoTelaAltStatusDto> ActionSelecionouOpcaoTela { get; set; }
        public Action ActionItems { get; set; }
        public Action ActionHistoricoStatus { get; set; }

        /// <summary>
        /// Every header view must already be found, so OnCreateView calls this last.
        /// </summary>
        void MostrarPedido()
        {
            toolbarPed.Title = $"Pedido: {Pedido.NrPed} {Pedido.NomeCli}";
            txtNrPed.Text = Convert.ToString(Pedido.NrPed);
            txtDtPed.Text = Pedido.DtPed;
            txtNomeCli.Text = Pedido.NomeCli;
            txtStatus.Text = Pedido.NomeSta;
            // C2 is the current culture's currency format with two decimals; for example, 1234.5
            // shows as $1,234.50 under en-US.
            txtVlrLiq.Text = Pedido.VlrLiq.ToString("C2");
        }

        // Pedido and Tela are set before this runs; Inflate creates the options fragment.
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.frag_pedido, container, false);

            // The lookup goes through the child fragment manager. The cast expects a
            // FragOpcoesTela at fragOpcoesTela in frag_pedido; any other type there throws
            // InvalidCastException.
            var frag = (FragOpcoesTela)ChildFragmentManager
                .FindFragmentById(Resource.Id.fragOpcoesTela);
            // Tela goes on to the options controller, so the options listed are this screen's.
            frag.Tela = Tela;
            // Picks in the options list come back through this method, which forwards them to
            // ActionSelecionouOpcaoTela.
            frag.ResultadoBusca = fragOpcoesTelaSelecionouOpcao;

            txtMsg = view.FindViewById<TextView>(Resource.Id.txtMsg);
            pnlDados = view.FindViewById<LinearLayout>(Resource.Id.pnlDados);
            pnlAguarde = view.FindViewById<LinearLayout>(Resource.Id.pnlAguarde);
            // The wait panel starts hidden; ShowWait and HideWait swap it with pnlDados.
            pnlAguarde.Visibility = ViewStates.Gone;

            toolbarPed = view.FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            txtNrPed = view.FindViewById<TextView>(Resource.Id.txtNrPed);
            txtDtPed = view.FindViewById<TextView>(Resource.Id.txtDtPed);
            txtNomeCli = view.FindViewById<TextView>(Resource.Id.txtNomeCli);
            txtStatus = view.FindViewById<TextView>(Resource.Id.txtStatus);
            txtVlrLiq = view.FindViewById<TextView>(Resource.Id.txtVlrLiq);

            var cardItens = view.FindViewById<CardView>(Resource.Id.cardItens);
            cardItens.Click += CardItensClick;

            var cardHistorico = view.FindViewById<CardView>(Resource.Id.cardHistorico);
            cardHistorico.Click += CardHistoricoClick;
            MostrarPedido();
            return view;
        }

        // Returns false so the options list stays open.
        private bool fragOpcoesTelaSelecionouOpcao(OpcaoTelaAltStatusDto opcao)
        {
            ActionSelecionouOpcaoTela?.Invoke(opcao);
            return false;
        }

        private void CardHistoricoClick(object sender, EventArgs e)
        {
            ActionHistoricoStatus?.Invoke();
        }

        private void CardItensClick(object sender, EventArgs e)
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

        public void ShowWait(string msg)
        {
            // msg takes the place of the data panel until HideWait shows the data again.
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
