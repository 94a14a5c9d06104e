/*
 * Server reply; a false Status makes ObterDados throw with Retorno as the message.
 */
namespace QuavaRex.ProServer
{
    public class ResponseApi
    {
        public bool Status { get; set; }
        public string Retorno { get; set; }
    }
}
