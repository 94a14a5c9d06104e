/*
 * List of sales status screens. Rows come from TelasAdapter, and once the view exists the
 * controller gets the navigation object used to open a screen.
 */
using System;

using Android.Views;
using QuavaRex.Controller;
using QuavaRex.DominioDto;
using QuavaRex.View;

namespace QuavaRexDroid.Telas
{
    /// <summary>
    /// List of sales screens.
    /// </summary>
    public class FragListaTelas : BaseFragLista<TelaAltStatusDto, TelaListaController>
    {
        public ITelaNavigation TelaNavigation { get; set; }

        protected override BaseAdapterLista<TelaAltStatusDto> CreateAdapter(Func<int> funcCount, Func<int, TelaAltStatusDto> funcGetItem,
            Action<TelaAltStatusDto> actionItemClick)
        {
            return new TelasAdapter(funcCount, funcGetItem, actionItemClick);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // AttachNavigator is called only when TelaNavigation was set before OnCreateView and
            // only after the base view is built; setting TelaNavigation later has no effect.
            if (TelaNavigation != null)
            {
                ListaController.AttachNavigator(TelaNavigation);
            }
            return view;
        }
    }
}
