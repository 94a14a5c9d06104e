/*
 * Android sign-in screen driven by LoginController. OnCreate finds the widgets and ties the button
 * to ActionLogin, then builds the controller last, once every field it touches exists. The
 * controller reads the typed values through ObterDadosLogin. It answers through the ILoginView
 * methods: progress on or off, an error mark on the server, user or password field, a message box,
 * or LoginSuccess.
 */
using System;
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using QuavaRex.Controller;
using QuavaRex.View;

namespace QuavaRexDroid
{
    /// <summary>
    /// The launcher: sign-in to the order server. It configures the container before anything
    /// resolves from it, and opens MainActivity once signed in.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", MainLauncher = true)]
    public class LoginActivity : AppCompatActivity, ILoginView
    {
        EditText txtServer;
        EditText txtUsuario;
        EditText txtSenha;
        Button btnLogin;
        ProgressBar progress;

        public Action ActionLogin { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            IocInitializer.Configurar(this);

            SetContentView(Resource.Layout.LoginActivity);

            txtServer = FindViewById<EditText>(Resource.Id.txtServer);
            txtUsuario = FindViewById<EditText>(Resource.Id.txtUsuario);
            txtSenha = FindViewById<EditText>(Resource.Id.txtSenha);
            btnLogin = FindViewById<Button>(Resource.Id.btnLogin);
            progress = FindViewById<ProgressBar>(Resource.Id.progress);
            // The lambda reads ActionLogin at click time, so the controller can set it after this
            // line; until it is set, a click does nothing.
            btnLogin.Click += (sender, e) => ActionLogin?.Invoke();

            // The controller sets ActionLogin and fills the last server and user.
            new LoginController(this);
        }

        public void ShowDefault(string server, string username)
        {
            txtServer.Text = server;
            txtUsuario.Text = username;
        }

        public void ShowProgress()
        {
            // A new attempt clears the marks of the last one.
            txtServer.Error = null;
            txtUsuario.Error = null;
            txtSenha.Error = null;
            // Disabling the button stops a second attempt from starting while one is still
            // running; HideProgress enables it again.
            btnLogin.Enabled = false;
            progress.Visibility = ViewStates.Visible;
        }

        public void HideProgress()
        {
            progress.Visibility = ViewStates.Gone;
            btnLogin.Enabled = true;
        }

        public void ObterDadosLogin(out string server, out string user, out string pass)
        {
            server = txtServer.Text;
            user = txtUsuario.Text;
            pass = txtSenha.Text;
        }

        public void LoginSuccess()
        {
            // Finishing the login activity after starting MainActivity keeps Back from returning
            // to sign-in.
            StartActivity(typeof(MainActivity));
            Finish();
        }

        public void ServerError(string msg)
        {
            // The message becomes the server field's error mark rather than a dialog. ShowProgress
            // clears it on the next attempt.
            txtServer.Error = msg;
        }

        public void InvalidUsername()
        {
            txtUsuario.Error = "Usuário inválido";
        }

        public void InvalidPassword()
        {
            txtSenha.Error = "Senha inválida";
        }

        public void ShowError(string msg)
        {
            DialogBuilder.MessageBox(this, msg);
        }
    }
}
