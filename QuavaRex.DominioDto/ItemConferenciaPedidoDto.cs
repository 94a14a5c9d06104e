/*
 * Plain data carrier for one product line; QtPro is a decimal, so fractional quantities fit, while
 * CodPro is a whole number.
 */
namespace QuavaRex.DominioDto
{
    public class ItemConferenciaPedidoDto
    {
        public int CodPro { get; set; }
        public string CodBar { get; set; }
        public string Ref { get; set; }
        public string RefFab { get; set; }
        public string NomePro { get; set; }
        public decimal QtPro { get; set; }
        public string Und { get; set; }
    }
}
