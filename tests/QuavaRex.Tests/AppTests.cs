using AndroidDevice;
using Android.Support.V7.App;
using QuavaRex.Controller;
using QuavaRexDroid;
using QuavaRexDroid.Telas;
using Xunit;

namespace QuavaRex.Tests
{
    /// <summary>
    /// Sign-in, sections, back and the notes editor, on the phone.
    /// </summary>
    public class AppTests
    {
        [Fact]
        public void EntrarMarcaOCampoComErroEGuardaServidorEUsuario()
        {
            var celular = new Celular();
            // An empty server field gives an error on txtServer, shown in the dump as the field's
            // text followed by error=.
            Assert.Contains("txtServer EditText \"\" error=\"Servidor não definido.\"", celular.Run("tap btnLogin", "screen"));

            // The user joao is refused with an error on txtUsuario; maria with password x then
            // moves the error to txtSenha, whose text is masked as bullets, hence the regex.
            celular.Run("type txtServer 127.0.0.1", "type txtUsuario joao", "type txtSenha x", "tap btnLogin");
            Assert.Contains("txtUsuario EditText \"joao\" error=", celular.Run("screen"));
            celular.Run("type txtUsuario maria", "tap btnLogin");
            Assert.Matches("txtSenha EditText \"•*\" error=", celular.Run("screen"));
            Assert.Contains("activity: MainActivity started", celular.Run("type txtSenha quava123", "tap btnLogin"));

            // A second phone on the same folder shows the server and user already filled in, so
            // both were stored at sign-in.
            var tela = new Celular(celular.Pasta).Run("screen");
            Assert.Contains("txtServer EditText \"127.0.0.1\"", tela);
            Assert.Contains("txtUsuario EditText \"maria\"", tela);
        }

        [Fact]
        public void ASecaoEscolhidaVoltaNoProximoInicio()
        {
            var celular = Celular.Entrar();
            var tela = celular.Run("menu navigation_compras", "screen");
            // A leading * marks the selected menu item in the dump.
            Assert.Contains("* navigation_compras", tela);
            Assert.Contains("\"Aprovação de Compras\"", tela);
            Assert.DoesNotContain("\"Liberação de Pedidos\"", tela);

            tela = Celular.Entrar(celular.Pasta).Run("screen");
            Assert.Contains("* navigation_compras", tela);
            Assert.Contains("\"Aprovação de Compras\"", tela);
        }

        [Fact]
        public void VoltarFechaATelaAtualENaPrimeiraSaiDoApp()
        {
            var celular = Celular.Entrar();
            celular.Abrir("Liberação de Pedidos");
            // Path: the screen list, then order 1001, then one of its options; each back below
            // closes one of these.
            celular.Abrir("1001");
            celular.Abrir("Liberar Pedido");
            Assert.Contains("title: Liberar Pedido", celular.Run("screen"));

            var tela = celular.Run("back", "screen");
            Assert.Contains("title: QuavaRex", tela);
            Assert.Contains("toolbar Toolbar \"Pedido: 1001", tela);
            // txtNomeFanCli shows the order screen; on the first screen, back finishes the
            // activity.
            Assert.Contains("txtNomeFanCli", celular.Run("back", "screen"));
            Assert.Contains("\"Liberação de Pedidos\"", celular.Run("back", "screen"));
            Assert.Contains("activity: MainActivity finished", celular.Run("back"));
        }

        [Fact]
        public void ObservacoesDevolvemOTextoEditadoAoSalvar()
        {
            var celular = Celular.Entrar();
            string salvo = null;
            celular.Device.Run(() =>
            {
                var activity = (AppCompatActivity)celular.Device.Activity;
                // The notes controller is built by hand on the signed-in activity, and its
                // callback records what it hands back.
                var navegador = new Navegador(activity.SupportFragmentManager, Resource.Id.content, false);
                new ObservacoesController(new TelaNavigationDroid(navegador), "Observações", "Entregar pela manhã")
                    .OnSalvouObservacoes = texto => salvo = texto;
            });
            Assert.Contains("txtObs EditText \"Entregar pela manhã\"", celular.Run("screen"));

            celular.Run("type txtObs Entregar à tarde", "tap fabSave");
            Assert.Equal("Entregar à tarde", salvo);
        }
    }
}
