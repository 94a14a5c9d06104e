/*
 * Holds the request envelope sent by ObterDados and the RequestZip wrapper, whose Zipado flag says
 * whether Zip holds compressed text.
 */
namespace QuavaRex.ProServer
{
    public class RequestApi
    {
        public string Token { get; set; }
        public string Modulo { get; set; }
        public string Acao { get; set; }
        public string Dados { get; set; }
        public int VersaoProServer { get; set; }
    }

    public class RequestZip
    {
        public bool Zipado { get; set; }
        public string Zip { get; set; }
    }
}
