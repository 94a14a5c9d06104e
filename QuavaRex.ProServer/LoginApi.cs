/*
 * Posts the user name and password to the "usuario" module's login action and returns the
 * deserialized user record.
 */
using QuavaRex.DominioDto;
using Newtonsoft.Json;

namespace QuavaRex.ProServer
{
    public class LoginApi : ProServerApi
    {
        public UsuarioDto Login(string usuario, string senha)
        {
            LoginDto login = new LoginDto() { Usuario = usuario, Senha = senha };
            // Token is never assigned in this class, so this request carries a null Token.
            var request = CreateRequest("usuario", "login", login);
            var response = ObterDados(request);
            return JsonConvert.DeserializeObject<UsuarioDto>(response.Retorno);

        }
    }
}
