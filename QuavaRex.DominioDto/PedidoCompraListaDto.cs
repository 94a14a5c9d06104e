/*
 * Plain row carrier with DtPed as text and VlrLiq as a decimal; it mirrors PedidoListaDto, with
 * For fields where that type has Cli fields.
 */
namespace QuavaRex.DominioDto
{
    public class PedidoCompraListaDto
    {
        public int NrPed { get; set; }

        public string DtPed { get; set; }

        public int CodFor { get; set; }

        public string NomeFor { get; set; }

        public string NomeFanFor { get; set; }

        public int CodSta { get; set; }

        public string NomeSta { get; set; }

        public decimal VlrLiq { get; set; }
    }
}
