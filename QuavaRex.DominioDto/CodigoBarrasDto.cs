/*
 * Plain data carrier pairing a CodPro value with a CodBar string and two volume fields.
 */
namespace QuavaRex.DominioDto
{
    public class CodigoBarrasDto
    {
        public int CodPro { get; set; }
        public string CodBar { get; set; }
        public decimal QtVol { get; set; }
        public int MultVol { get; set; }
    }
}
