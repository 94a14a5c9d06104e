/*
 * Opens an observations editor with a title and starting text, and hands the view's text to
 * OnSalvouObservacoes each time the view raises ActionSave.
 */
using System;
using QuavaRex.View;

namespace QuavaRex.Controller
{
    public class ObservacoesController
    {
        public Action<string> OnSalvouObservacoes { get; set; }

        IObservacoesView view;
        public ObservacoesController(ITelaNavigation telaNavigation, string titulo, string obs)
        {
            view = telaNavigation.CriarObservacoesView(titulo, obs);
            view.ActionSave += SalvouObservacoes;
        }

        void SalvouObservacoes()
        {
            OnSalvouObservacoes(view.Observacoes);
        }
    }
}
