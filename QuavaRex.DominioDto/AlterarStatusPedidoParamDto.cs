/*
 * Plain settable data carrier with no behavior; CodStaAnt starts at zero unless a caller assigns
 * it.
 */
namespace QuavaRex.DominioDto
{
    public class AlterarStatusPedidoParamDto
    {
        public int NrPed { get; set; }
        public int CodStaNov { get; set; }
        public string Obs { get; set; }
        public int CodStaAnt { get; set; } = 0;
    }
}
