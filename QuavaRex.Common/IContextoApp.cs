namespace QuavaRex.Common
{
    /// <summary>
    /// The app's saved settings, read and written by key.
    /// </summary>
    public interface IContextoApp
    {
        string this[string key] { get; set; }
    }
}
