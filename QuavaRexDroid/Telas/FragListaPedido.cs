using System;

using QuavaRex.Controller;
using QuavaRex.DominioDto;
using QuavaRex.View;

namespace QuavaRexDroid.Telas
{
    /// <summary>
    /// List of sales orders for one screen. Tela must be set before the view is created, because
    /// PedidoListaController reads it when the list is attached.
    /// </summary>
    public class FragListaPedido : BaseFragLista<PedidoListaDto, PedidoListaController>, IListaPedidoView
    {
        public TelaAltStatusDto Tela { get; set; }

        protected override BaseAdapterLista<PedidoListaDto> CreateAdapter(Func<int> funcCount, Func<int, PedidoListaDto> funcGetItem,
            Action<PedidoListaDto> actionItemClick)
        {
            return new PedidoListaAdapter(funcCount, funcGetItem, actionItemClick);
        }
    }
}
