/*
 * Plain carrier with the same five fields as ItemPedidoListaDto, though the two types share no
 * base class.
 */
namespace QuavaRex.DominioDto
{
    public class ItemPedidoCompraListaDto
    {
        public int CodPro { get; set; }

        public string NomePro { get; set; }

        public string RefPro { get; set; }

        public decimal VlrUni { get; set; }

        public decimal QtPro { get; set; }
    }
}
