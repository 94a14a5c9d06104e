namespace QuavaRex.Common
{
    /// <summary>
    /// Saves file data sent by the server and opens it with the platform's viewer.
    /// </summary>
    public interface IFileShare
    {
        void SaveAndOpenFile(string dados, string nomeArquivo, string mimeType);
    }
}
