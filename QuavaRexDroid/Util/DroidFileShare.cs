using System;
using Android.Content;
using Android.Support.V4.Content;
using QuavaRex.Common;

namespace QuavaRexDroid.Util
{
    /// <summary>
    /// Saves a file sent by the server as base64 text in the app's cache folder and opens it with
    /// the viewer the phone offers for its MIME type, through the app's FileProvider.
    /// </summary>
    public class DroidFileShare : IFileShare
    {
        readonly Context context;

        public DroidFileShare(Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// A file of the same name is overwritten. The authority is the manifest's provider's.
        /// </summary>
        public void SaveAndOpenFile(string dados, string nomeArquivo, string mimeType)
        {
            var arquivo = new Java.IO.File(context.CacheDir, nomeArquivo);
            System.IO.File.WriteAllBytes(arquivo.AbsolutePath, Convert.FromBase64String(dados));

            var uri = FileProvider.GetUriForFile(context, context.PackageName + ".fileprovider", arquivo);
            var intent = new Intent(Intent.ActionView);
            intent.SetDataAndType(uri, mimeType);
            intent.AddFlags(ActivityFlags.GrantReadUriPermission | ActivityFlags.NewTask);
            context.StartActivity(intent);
        }
    }
}
