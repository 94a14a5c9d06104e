/*
 * Android screen where the user checks a sales order's items against a typed code and quantity.
 * Buttons feed the delegates: Conferir sends the code and the parsed quantity, while Salvar and
 * Cancelar pass straight through. A row tap reaches ItemClick through the adapter. The controller
 * answers by handing over the check with MostraConferencia, redrawing one row with AtualizarItem,
 * setting or clearing the code field, and swapping the data panel for the wait panel.
 */
using System;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using QuavaRex.DominioDto;
using QuavaRex.View;

namespace QuavaRexDroid.Telas
{
    /// <summary>
    /// Check of a sales order's items by product code or barcode. The controller sets the
    /// delegates right after opening it, before OnCreateView.
    /// </summary>
    public class FragConferenciaPedido : FragmentNavegador, IConferenciaPedidoView
    {
        private EditText txtCodigo;
        private EditText txtQtde;
        private RecyclerView Grid;
        private LinearLayout pnlAguarde;
        private LinearLayout pnlDados;
        private TextView txtMsg;
        private ItemConferenciaPedidoAdapter adapter;
        /// <summary>
        /// Null until the controller first delivers a check; OnCreateView tests it to choose
        /// between asking for a load and redisplaying.
        /// </summary>
        private ConferenciaPedidoDto conferencia;

        public PedidoListaDto Pedido { get; set; }
        public Action OnShowView { get; set; }
        public Action<string, decimal> ActionConferir { get; set; }
        public Action ActionCancelar { get; set; }
        public Action ActionSalvar { get; set; }
        public Action<int> ItemClick { get; set; }

        /// <summary>
        /// The check loads the first time; a view created again shows the check in progress.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.FragConferenciaPedido, container, false);

            txtCodigo = view.FindViewById<EditText>(Resource.Id.txtCodigo);
            txtQtde = view.FindViewById<EditText>(Resource.Id.txtQtde);
            txtMsg = view.FindViewById<TextView>(Resource.Id.txtMsg);
            pnlDados = view.FindViewById<LinearLayout>(Resource.Id.pnlDados);
            pnlAguarde = view.FindViewById<LinearLayout>(Resource.Id.pnlAguarde);
            // The wait panel starts hidden; ShowWait and HideWait swap it with pnlDados.
            pnlAguarde.Visibility = ViewStates.Gone;

            Grid = view.FindViewById<RecyclerView>(Resource.Id.Grid);
            // Rows stack vertically; the grid has no adapter until MostraConferencia runs.
            Grid.SetLayoutManager(new LinearLayoutManager(Context));

            view.FindViewById<Button>(Resource.Id.btnConferir).Click += BtnConferir_Click;
            view.FindViewById<Button>(Resource.Id.btnSalvar).Click += (sender, e) => ActionSalvar?.Invoke();
            view.FindViewById<Button>(Resource.Id.btnCancelar).Click += (sender, e) => ActionCancelar?.Invoke();

            if (conferencia == null)
                OnShowView?.Invoke();
            else
                MostraConferencia(conferencia);

            return view;
        }

        private void BtnConferir_Click(object sender, EventArgs e)
        {
            // An empty or unreadable quantity goes as 0, which the controller refuses.
            decimal.TryParse(txtQtde.Text, out var qtde);
            ActionConferir?.Invoke(txtCodigo.Text, qtde);
        }

        public void ResetCodigo()
        {
            txtCodigo.Text = string.Empty;
        }

        public void ShowCodigo(string codigo)
        {
            txtCodigo.Text = codigo;
        }

        /// <summary>
        /// msg labels the wait panel while the data panel, with its buttons, is hidden, so no other
        /// action starts until HideWait.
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

        public void CloseView()
        {
            Navegador.CloseFragment(this);
        }

        public void ShowError(string msg)
        {
            DialogBuilder.MessageBox(Context, msg);
        }

        /// <summary>
        /// Needs MostraConferencia to have run first, because adapter is created there; position
        /// indexes the check's items in the order the adapter lists them.
        /// </summary>
        public void AtualizarItem(int position)
        {
            adapter.NotifyItemChanged(position);
        }

        public void MostraConferencia(ConferenciaPedidoDto conferencia)
        {
            this.conferencia = conferencia;
            // A new adapter replaces the old one on each call, so the grid lists the check it was
            // last given. ItemClick is passed by value here, so it must be set before this call.
            adapter = new ItemConferenciaPedidoAdapter(conferencia, ItemClick);
            Grid.SetAdapter(adapter);
        }
    }
}
