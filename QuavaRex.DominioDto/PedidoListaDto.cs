/*
 * Mirrors PedidoCompraListaDto, with CodCli, NomeCli and NomeFanCli in place of its For fields;
 * the two types share no base class.
 */
namespace QuavaRex.DominioDto
{
    public class PedidoListaDto
    {
        public int NrPed { get; set; }

        public string DtPed { get; set; }

        public int CodCli { get; set; }

        public string NomeCli { get; set; }

        public string NomeFanCli { get; set; }

        public int CodSta { get; set; }

        public string NomeSta { get; set; }

        public decimal VlrLiq { get; set; }
    }
}
