/*
 * Shows an editable text field filled from Observacoes and titled by Titulo, and on the save
 * button writes the edited text back to Observacoes, closes itself through the navigator and then
 * runs ActionSave. Observacoes, Titulo and ActionSave must be set before the view is created to
 * take effect.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;

using QuavaRex.View;

using System;

namespace QuavaRexDroid.Common
{
    public class FragObservacoes : FragmentNavegador, IObservacoesView
    {
        #region Atributos

        /// <summary>
        /// Set only in OnCreateView; the save handler reads the edited text from it.
        /// </summary>
        private Android.Widget.EditText txtObs;

        #endregion Atributos

        #region Propriedades

        public Action ActionSave { get; set; }

        public string Observacoes { get; set; }

        public string Titulo { get; set; }

        #endregion Propriedades

        #region Metodos

        public override string ObterTitulo()
        {
            return Titulo;
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.FragNavigationObservacoes, container, false);

            txtObs = view.FindViewById<Android.Widget.EditText>(Resource.Id.txtObs);
            txtObs.Text = Observacoes;

            var btnSave = view.FindViewById<Android.Support.Design.Widget.FloatingActionButton>(Resource.Id.fabSave);
            btnSave.Click += FragObservacoes_SaveClick;

            return view;
        }

        void FragObservacoes_SaveClick(object sender, EventArgs e)
        {
            // Stored before closing and before the callback, so ActionSave sees the edited text.
            Observacoes = txtObs.Text;

            Navegador.CloseFragment(this);

            // With no ActionSave set, saving only stores the text and closes.
            ActionSave?.Invoke();
        }

        #endregion Metodos
    }
}
