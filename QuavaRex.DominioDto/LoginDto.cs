/*
 * Carries Usuario and Senha as plain settable strings, with no checks on their content.
 */
namespace QuavaRex.DominioDto
{
    public class LoginDto
    {
        public string Usuario { get; set; }
        public string Senha { get; set; }
    }
}
