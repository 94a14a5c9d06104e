/*
 * Fills the login view with the last saved server and username. On login it calls LoginApi on a
 * worker thread, after setting the server in ProServerContext. A successful login saves the server
 * and username in the app context, and stores the token and user in UsuarioContext for later API
 * calls. Failures go to a specific view method, chosen by words found in the error message.
 */
using System;
using System.Threading.Tasks;
using QuavaRex.Common;
using QuavaRex.DominioDto;
using QuavaRex.IOC;
using QuavaRex.View;
using QuavaRex.ProServer;

namespace QuavaRex.Controller
{
    public class LoginController 
    {
        ILoginView loginView;
        IContextoApp contextoApp;

        public LoginController(ILoginView view)
        {
            loginView = view;
            loginView.ActionLogin = Login;
            contextoApp = IocContainer.GetInstance<IContextoApp>();
            loginView.ShowDefault(contextoApp["server"], contextoApp["username"]);
        }

        async void Login()
        {
            loginView.ShowProgress();
            loginView.ObterDadosLogin(out string server, out string user, out string pass);

            ResultTask<UsuarioDto> result = await Task.Run(()=>
            {
                // The address is set before the call and stays set even when the login fails.
                ProServerContext.EnderecoProServer = server;
                var result = new ResultTask<UsuarioDto>();
                try
                {
                    var usuario = new LoginApi().Login(user, pass);                    
                    result.Sucesso(usuario);
                    contextoApp["server"] = server;
                    contextoApp["username"] = user;
                    UsuarioContext.TokenProServer = usuario.Token;
                    UsuarioContext.Usuario = usuario;
                }
                catch (Exception ex)
                {
                    result.Falha(ex);
                }
                return result;
            });

            loginView.HideProgress();

            if(result.IsSucesso)
            {
                loginView.LoginSuccess();
            }
            else
            {
                // Matching ignores case and follows this order, so a message containing both
                // servidor and senha is shown as a server error. Messages with none of the words
                // go to ShowError.
                if(result.ErrorMsg.ToLower().Contains("servidor"))
                {
                    loginView.ServerError(result.ErrorMsg);
                }
                else if(result.ErrorMsg.ToLower().Contains("login"))
                {
                    loginView.InvalidUsername();
                }
                else if(result.ErrorMsg.ToLower().Contains("senha"))
                {
                    loginView.InvalidPassword();
                }
                else
                {
                    loginView.ShowError(result.ErrorMsg);
                }
            }
        }
        
    }
}
