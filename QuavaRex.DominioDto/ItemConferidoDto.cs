/*
 * Pairs a CodPro with a decimal QtPro, and is the element type of both Conferidos lists.
 */
namespace QuavaRex.DominioDto
{
    public class ItemConferidoDto
    {
        public int CodPro { get; set; }
        public decimal QtPro { get; set; }
    }
}
