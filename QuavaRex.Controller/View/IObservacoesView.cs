using System;

namespace QuavaRex.View
{
    /// <summary>
    /// Notes editor; ActionSave runs with the edited text in Observacoes.
    /// </summary>
    public interface IObservacoesView
    {
        Action ActionSave { get; set; }
        string Observacoes { get; }
    }
}
