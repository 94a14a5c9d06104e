/*
 * Turns text into the base64 form of its GZip-compressed UTF-8 bytes, and back again. FromZip
 * undoes ToZip, so a string that passes through both comes out unchanged.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace QuavaRex.Common
{
    /// <summary>
    /// Compresses text for the wire: GZip of its UTF-8 bytes, carried as base64.
    /// </summary>
    public static class StringHelper
    {
        public static string ToZip(string texto)
        {
            var saida = new MemoryStream();
            // Disposing the GZip stream writes its last block into saida, so ToArray runs after
            // the using block; ToArray still works on the closed MemoryStream.
            using (var zip = new GZipStream(saida, CompressionLevel.Optimal))
            {
                var bytes = Encoding.UTF8.GetBytes(texto);
                zip.Write(bytes, 0, bytes.Length);
            }
            return Convert.ToBase64String(saida.ToArray());
        }

        public static string FromZip(string zip)
        {
            using (var zipado = new GZipStream(new MemoryStream(Convert.FromBase64String(zip)), CompressionMode.Decompress))
            using (var leitor = new StreamReader(zipado, Encoding.UTF8))
            {
                return leitor.ReadToEnd();
            }
        }
    }
}
