using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AndroidDevice;
using Xunit;

namespace QuavaRex.Tests
{
    /// <summary>
    /// The phone with the app on it, against the server stand-in, driven with the user's commands.
    /// </summary>
    public class Celular
    {
        public readonly Device Device;
        public readonly string Pasta;

        public Celular(string pasta = null)
        {
            Servidor.Garantir();
            Pasta = pasta ?? Path.Combine(Path.GetTempPath(), "quavarex-celular-" + Guid.NewGuid().ToString("N"));
            Device = new Device(Pasta);
            Verificar(Device.Start());
        }

        /// <summary>Starts the app and signs in as the seed's user.</summary>
        public static Celular Entrar(string pasta = null)
        {
            var celular = new Celular(pasta);
            Assert.Contains("activity: MainActivity started", celular.Run($"type txtServer {Servidor.Endereco}",
                $"type txtUsuario {Servidor.Usuario}", $"type txtSenha {Servidor.Senha}", "tap btnLogin"));
            return celular;
        }

        /// <summary>Runs the commands; none may crash the app or be refused.</summary>
        public string Run(params string[] comandos) => string.Concat(comandos.Select(c => Verificar(Device.Run(c))));

        /// <summary>Taps the row of the list Grid that shows the text.</summary>
        public string Abrir(string texto)
        {
            int linha = -1;
            foreach (var linhaTela in Run("screen").Split('\n'))
            {
                var m = Regex.Match(linhaTela, @"^\s*\[(\d+)\]");
                if (m.Success) linha = int.Parse(m.Groups[1].Value);
                else if (linhaTela.Contains($"\"{texto}\"") && linha >= 0) return Run($"row Grid {linha}");
            }
            throw new Xunit.Sdk.XunitException($"no row shows \"{texto}\"");
        }

        static string Verificar(string saida)
        {
            Assert.DoesNotContain("crash:", saida);
            Assert.DoesNotContain("error:", saida);
            return saida;
        }
    }
}
