/*
 * Plain carrier of Codigo, CodFun, Nome and Token, all settable and unchecked.
 */
namespace QuavaRex.DominioDto
{
    public class UsuarioDto
    {
        public int Codigo { get; set; }

        public int CodFun { get; set; }

        public string Nome { get; set; }

        public string Token { get; set; }
    }
}
