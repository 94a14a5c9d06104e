using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using QuavaRex.ProServer;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace QuavaRex.Tests
{
    /// <summary>
    /// Starts the order server stand-in once per test process, on a fresh database in a temp folder
    /// with the shipped seed, and points the app's client (ProServerContext) at it.
    /// </summary>
    public static class Servidor
    {
        public const string Endereco = "127.0.0.1";
        public const string Usuario = "maria";
        public const string Senha = "quava123";

        static string pasta;
        static readonly Lazy<WebApplication> app = new Lazy<WebApplication>(() =>
        {
            pasta = Path.Combine(Path.GetTempPath(), "quavarex-proserver-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            return global::ProServer.Servidor.Iniciar(Path.Combine(pasta, "proserver.db"));
        });

        /// <summary>Starts the stand-in if it is not yet running; returns the folder of its database.</summary>
        public static string Garantir()
        {
            _ = app.Value;
            ProServerContext.EnderecoProServer = Endereco;
            return pasta;
        }

        /// <summary>Signs in as the seed's user and returns the new token.</summary>
        public static string Token()
        {
            Garantir();
            return new LoginApi().Login(Usuario, Senha).Token;
        }
    }
}
