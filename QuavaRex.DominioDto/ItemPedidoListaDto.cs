/*
 * Matches ItemPedidoCompraListaDto field for field, so a change to one type is not reflected in
 * the other.
 */
namespace QuavaRex.DominioDto
{
    public class ItemPedidoListaDto
    {
        public int CodPro { get; set; }

        public string NomePro { get; set; }

        public string RefPro { get; set; }

        public decimal VlrUni { get; set; }

        public decimal QtPro { get; set; }
    }
}
