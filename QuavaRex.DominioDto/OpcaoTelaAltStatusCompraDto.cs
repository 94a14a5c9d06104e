/*
 * Pairs a Codigo, Nome and CodSta with a TipoOpcaoTelaAltStatusCompra kind; that enum has two
 * members, and AlteracaoStatus, as zero, is the default.
 */
namespace QuavaRex.DominioDto
{
    public class OpcaoTelaAltStatusCompraDto
    {
        public int Codigo { get; set; }

        public string Nome { get; set; }

        public TipoOpcaoTelaAltStatusCompra TipoOpcao { get; set; }

        public int CodSta { get; set; }
    }

    public enum TipoOpcaoTelaAltStatusCompra
    {
        AlteracaoStatus,
        ImprimirPedido
    }
}
