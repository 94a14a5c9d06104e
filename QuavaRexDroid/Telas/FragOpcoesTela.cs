/*
 * Options list of a sales status screen, drawn by OpcaoTelaAltStatusListaAdapter.
 */
using System;

using QuavaRex.Controller;
using QuavaRex.DominioDto;

namespace QuavaRexDroid.Telas
{
    /// <summary>
    /// Status options for a sales screen, shown with the frag_pedido_status layout.
    /// </summary>
    public class FragOpcoesTela : BaseFragLista<OpcaoTelaAltStatusDto, OpcaoTelaAltStatusListaController>
    {
        /// <summary>
        /// There is no field behind Tela; it reads and writes the controller's, so ListaController
        /// must exist whenever FragPedido sets it.
        /// </summary>
        public TelaAltStatusDto Tela
        {
            get { return ListaController.Tela; }
            set { ListaController.Tela = value; }
        }

        protected override int GetLayoutId()
        {
            return Resource.Layout.frag_pedido_status;
        }

        protected override BaseAdapterLista<OpcaoTelaAltStatusDto> CreateAdapter(Func<int> funcCount, Func<int, OpcaoTelaAltStatusDto> funcGetItem,
            Action<OpcaoTelaAltStatusDto> actionItemClick)
        {
            return new OpcaoTelaAltStatusListaAdapter(funcCount, funcGetItem, actionItemClick);
        }
    }
}
