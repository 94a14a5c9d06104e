/*
 * Lists purchase orders using the base list fragment and its controller. The only list-specific
 * piece added here is the adapter that builds each order row.
 */
using System;

using QuavaRex.Controller.Compras;
using QuavaRex.DominioDto;
using QuavaRex.View;
using QuavaRexDroid.Compras.Adapter;

namespace QuavaRexDroid.Compras
{
    public class FragListaPedidoCompra : BaseFragLista<PedidoCompraListaDto, PedidoCompraListaController>, IListaPedidoCompraView
    {
        public TelaAltStatusDto Tela { get; set; }

        protected override BaseAdapterLista<PedidoCompraListaDto> CreateAdapter(Func<int> funcCount, Func<int, PedidoCompraListaDto> funcGetItem,
            Action<PedidoCompraListaDto> actionItemClick)
        {
            return new PedidoCompraListaAdapter(funcCount, funcGetItem, actionItemClick);
        }
    }
}
