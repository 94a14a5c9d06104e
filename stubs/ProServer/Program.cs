// Stand-in for the order server (ProServer): serves the DataSnap request that the app's client
// (QuavaRex.ProServer) sends, doing each module/action for real on a SQLite database.
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QuavaRex.Common;
using QuavaRex.ProServer;

namespace ProServer
{
    /// <summary>
    /// Command line: dotnet run --project stubs/ProServer -- [--db FILE] [--seed FILE]; the database defaults to
    /// proserver.db beside the built program, and relative paths are taken from the caller's directory.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string banco = Path.Combine(Servidor.Pasta, "proserver.db"), seed = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--db" && i + 1 < args.Length) banco = args[++i];
                else if (args[i] == "--seed" && i + 1 < args.Length) seed = args[++i];
                else
                {
                    Console.Error.WriteLine("Uso: ProServer [--db ARQUIVO] [--seed ARQUIVO]");
                    return 2;
                }
            }
            var existia = File.Exists(banco);
            var app = Servidor.Iniciar(banco, seed);
            Console.WriteLine($"ProServer (stand-in) em {Servidor.Endereco}, banco {Path.GetFullPath(banco)}" +
                (existia ? " (já existia; seed não carregado)" : " (novo, carregado do seed)"));
            app.WaitForShutdown();
            return 0;
        }
    }

    /// <summary>
    /// Starts the stand-in on 127.0.0.1:8095 and translates the wire format to <see cref="Acoes"/>.
    /// </summary>
    public static class Servidor
    {
        public const string Endereco = "http://127.0.0.1:8095";
        public const string Rota = "/datasnap/rest/TdmProAtendimento/RequisicaoZipNew";

        /// <summary>Folder of the stand-in's assembly, where schema.sql and seed.sql are copied.</summary>
        public static string Pasta => Path.GetDirectoryName(typeof(Servidor).Assembly.Location);

        /// <summary>
        /// Creates the database from schema.sql and the seed (default: the shipped seed.sql) when the
        /// file does not exist, then starts listening; returns the started application.
        /// </summary>
        public static WebApplication Iniciar(string arquivoBanco, string arquivoSeed = null)
        {
            Banco.Criar(arquivoBanco, Path.Combine(Pasta, "schema.sql"), arquivoSeed ?? Path.Combine(Pasta, "seed.sql"));
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = Pasta });
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.UseUrls(Endereco);
            var app = builder.Build();
            app.MapPost(Rota, (HttpContext ctx) => Atender(ctx, arquivoBanco));
            app.Start();
            return app;
        }

        static async Task Atender(HttpContext ctx, string arquivoBanco)
        {
            var resposta = new ResponseApi();
            try
            {
                using var leitor = new StreamReader(ctx.Request.Body);
                var zip = JObject.Parse(await leitor.ReadToEndAsync())["_parameters"][0].ToObject<RequestZip>();
                var json = zip.Zipado ? StringHelper.FromZip(zip.Zip) : zip.Zip;
                resposta.Retorno = Acoes.Executar(arquivoBanco, JsonConvert.DeserializeObject<RequestApi>(json));
                resposta.Status = true;
            }
            catch (FalhaProServer ex)
            {
                resposta.Retorno = ex.Message;
            }
            catch (Exception ex)
            {
                resposta.Retorno = "Erro ao processar a requisição: " + ex.Message;
            }
            var texto = JsonConvert.SerializeObject(resposta);
            var saida = new RequestZip { Zipado = texto.Length > 1024, Zip = texto };
            if (saida.Zipado)
                saida.Zip = StringHelper.ToZip(texto);
            var base64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(saida)));
            ctx.Response.ContentType = "application/json";
            await ctx.Response.WriteAsync(JsonConvert.SerializeObject(new { result = new[] { base64 } }));
        }
    }
}
