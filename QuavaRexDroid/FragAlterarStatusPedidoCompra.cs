/*
 * Screen for changing a purchase order's status with an optional note. The caller sets Titulo,
 * which labels both the screen and its save button, and supplies ActionSalvar. The presenter side
 * reads Observacoes and calls ShowWait, HideWait, ShowError and CloseView back on this view.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using QuavaRex.DominioDto;
using QuavaRex.View;

namespace QuavaRexDroid
{
    public class FragAlterarStatusPedidoCompra : FragmentNavegador, IAlterarStatusPedidoCompraView
    {
        EditText txtObs;
        ProgressBar progress;
        Button btnSalvar;

        /// <summary>
        /// Set by the caller so the presenter can see which order is being changed.
        /// </summary>
        public PedidoCompraListaDto Pedido { get; internal set; }
        public string Titulo { get; internal set; }
        public Action ActionSalvar { get; set; }
        /// <summary>
        /// Reads the field when called, so it reflects the text at save time.
        /// </summary>
        public string Observacoes => txtObs.Text;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View rootView = inflater.Inflate(Resource.Layout.FragAlterarStatusPedidoCompra, container, false);

            txtObs = rootView.FindViewById<EditText>(QuavaRexDroid.Resource.Id.txtObs);
            progress = rootView.FindViewById<ProgressBar>(QuavaRexDroid.Resource.Id.progress);
            btnSalvar = rootView.FindViewById<Button>(QuavaRexDroid.Resource.Id.btnSalvar);

            // Titulo must be assigned before the view is created, or the button text stays empty.
            btnSalvar.Text = Titulo;
            btnSalvar.Click += BtnSalvar_Click;

            return rootView;
        }

        private void BtnSalvar_Click(object sender, EventArgs e)
        {
            // The keyboard is closed before saving so it does not cover a dialog or a screen
            // change that follows.
            DialogBuilder.CloseTeclado(Context, txtObs);

            ActionSalvar?.Invoke();
        }

        public override string ObterTitulo() 
        {
            return Titulo;
        }

        public void CloseView()
        {
            Navegador.CloseFragment(this);
        }

        public void HideWait()
        {
            // Restores the save button once waiting ends.
            btnSalvar.Visibility = ViewStates.Visible;
            progress.Visibility = ViewStates.Gone;
        }

        public void ShowError(string errorMsg)
        {
            DialogBuilder.MessageBox(Context, errorMsg);
        }

        public void ShowWait()
        {
            // Swaps the button for the progress bar, so the user cannot start a second save while
            // one is running.
            btnSalvar.Visibility = ViewStates.Gone;
            progress.Visibility = ViewStates.Visible;
        }
    }
}
