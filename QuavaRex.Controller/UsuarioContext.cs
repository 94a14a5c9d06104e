/*
 * Static session state: LoginController sets it, and every PedidoApi and CadastroApi call reads
 * the token.
 */
using QuavaRex.DominioDto;
namespace QuavaRex.Controller
{
    static class UsuarioContext
    {
        public static string TokenProServer{get;set;}
        public static UsuarioDto Usuario{get;set;}
    }
}
