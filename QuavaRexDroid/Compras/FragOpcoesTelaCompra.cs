/*
 * Lists the options of one status-change screen. Tela does not keep its own copy of the screen; it
 * reads and writes the controller's, and the fragment uses its own layout and adapter.
 */
using System;

using QuavaRex.Controller.Compras;
using QuavaRex.DominioDto;
using QuavaRexDroid.Compras.Adapter;

namespace QuavaRexDroid.Compras
{
    public class FragOpcoesTelaCompra : BaseFragLista<OpcaoTelaAltStatusCompraDto, OpcaoTelaAltStatusCompraListaController>
    {
        /// <summary>
        /// Reads and writes straight through to the controller, so a value assigned here is exactly
        /// what the controller sees.
        /// </summary>
        public TelaAltStatusDto Tela
        {
            get
            {
                return ListaController.Tela;

            }

            set
            {
                ListaController.Tela = value;
            }
        }


        /// <summary>
        /// Replaces the base layout with the one meant for this options list.
        /// </summary>
        protected override int GetLayoutId()
        {
            return Resource.Layout.frag_pedido_status;
        }

        protected override BaseAdapterLista<OpcaoTelaAltStatusCompraDto> CreateAdapter(Func<int> funcCount, Func<int, OpcaoTelaAltStatusCompraDto> funcGetItem,
            Action<OpcaoTelaAltStatusCompraDto> actionItemClick)
        {
            return new OpcaoTelaCompraAltStatusListaAdapter(funcCount, funcGetItem, actionItemClick);
        }
    }
}
