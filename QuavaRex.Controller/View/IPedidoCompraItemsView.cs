/*
 * Empty view type that ITelaCompraNavigation returns for a purchase order's items screen.
 */
namespace QuavaRex.View
{
    public interface IPedidoCompraItemsView
    {
    }
}
