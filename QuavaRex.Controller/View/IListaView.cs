using System;

namespace QuavaRex.View
{
    /// <summary>
    /// A paged list screen; the controller fills the delegates and the view calls them.
    /// </summary>
    public interface IListaView<T>
    {
        Action<string> ActionSearch { get; set; }
        Action ActionCancelSearch { get; set; }
        Action<T> ActionItemClick { get; set; }
        Action ActionRefresh { get; set; }
        Func<int> FuncCount { get; set; }
        Func<int, T> FuncGetItem { get; set; }
        void ShowError(string msg);
        void ShowLoading();
        void OnLoaded();
    }
}
