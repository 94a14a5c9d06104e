/*
 * Android form where the user types notes and confirms a sales order's status change. A save click
 * closes the keyboard and runs ActionSalvar. The presenter then drives the form back through
 * ShowWait, HideWait, ShowError and CloseView.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using QuavaRex.DominioDto;
using QuavaRex.View;

namespace QuavaRexDroid
{
    /// <summary>
    /// Form that changes a sales order's status, on the same layout as the purchase one. Its
    /// presenter sets Pedido, Titulo and ActionSalvar before the view is created.
    /// </summary>
    public class FragAlterarStatusPedido : FragmentNavegador, IAlterarStatusPedidoView
    {
        EditText txtObs;
        ProgressBar progress;
        Button btnSalvar;

        public PedidoListaDto Pedido { get; internal set; }
        public string Titulo { get; internal set; }
        public Action ActionSalvar { get; set; }
        /// <summary>
        /// Reads the text field live, so it only works after OnCreateView has found txtObs.
        /// </summary>
        public string Observacoes => txtObs.Text;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View rootView = inflater.Inflate(Resource.Layout.FragAlterarStatusPedidoCompra, container, false);

            txtObs = rootView.FindViewById<EditText>(Resource.Id.txtObs);
            progress = rootView.FindViewById<ProgressBar>(Resource.Id.progress);
            btnSalvar = rootView.FindViewById<Button>(Resource.Id.btnSalvar);

            // The save button shows the title the presenter gave, so the same layout reads as
            // whichever status change it names.
            btnSalvar.Text = Titulo;
            btnSalvar.Click += BtnSalvar_Click;

            return rootView;
        }

        private void BtnSalvar_Click(object sender, EventArgs e)
        {
            // The keyboard is hidden first. With ActionSalvar unset, a click only hides the
            // keyboard.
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
            btnSalvar.Visibility = ViewStates.Visible;
            progress.Visibility = ViewStates.Gone;
        }

        public void ShowError(string errorMsg)
        {
            DialogBuilder.MessageBox(Context, errorMsg);
        }

        /// <summary>
        /// Hiding the button while the spinner shows means the user can't start a second save until
        /// HideWait brings it back.
        /// </summary>
        public void ShowWait()
        {
            btnSalvar.Visibility = ViewStates.Gone;
            progress.Visibility = ViewStates.Visible;
        }
    }
}
