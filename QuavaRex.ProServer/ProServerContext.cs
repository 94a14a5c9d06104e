/*
 * Holds the server host shared by every client, and ObterDados reads it on each call.
 */
namespace QuavaRex.ProServer
{
    public static class ProServerContext
    {
        public static string EnderecoProServer { get; set; }
    }
}
