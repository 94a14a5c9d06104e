/*
 * Lists the status-change screens available for purchases. When a navigation object has been
 * assigned, it is attached to the list controller as the view is created, so that the controller
 * can open the other purchase screens.
 */
using System;

using Android.Views;
using QuavaRex.Controller.Compras;
using QuavaRex.DominioDto;
using QuavaRex.View;
using QuavaRexDroid.Compras.Adapter;

namespace QuavaRexDroid.Compras
{
    public class FragListaTelaCompra : BaseFragLista<TelaAltStatusDto, TelaCompraListaController>
    {
        public ITelaCompraNavigation TelaCompraNavigation { get; set; }

        protected override BaseAdapterLista<TelaAltStatusDto> CreateAdapter(Func<int> funcCount, Func<int, TelaAltStatusDto> funcGetItem,
            Action<TelaAltStatusDto> actionItemClick)
        {
            return new TelaCompraAdapter(funcCount, funcGetItem, actionItemClick);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // The navigator is attached only if one was assigned before OnCreateView runs.
            // Otherwise the controller receives no navigator from this fragment.
            if (TelaCompraNavigation != null)
            {
                ListaController.AttachNavigator(TelaCompraNavigation);
            }
            return view;
        }
    }
}
