using System;

namespace QuavaRex.View
{
    /// <summary>
    /// Sign-in screen: server, user and password, with a mark on the field in error.
    /// </summary>
    public interface ILoginView
    {
        Action ActionLogin { get; set; }
        void ShowDefault(string server, string username);
        void ShowProgress();
        void HideProgress();
        void ObterDadosLogin(out string server, out string user, out string pass);
        void LoginSuccess();
        void ServerError(string msg);
        void InvalidUsername();
        void InvalidPassword();
        void ShowError(string msg);
    }
}
