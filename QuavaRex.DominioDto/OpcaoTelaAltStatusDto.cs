/*
 * Same shape as OpcaoTelaAltStatusCompraDto but typed with TipoOpcaoTelaAltStatus, so an unset
 * TipoOpcao reads as AlteracaoStatus.
 */
namespace QuavaRex.DominioDto
{
    public class OpcaoTelaAltStatusDto
    {
        public int Codigo { get; set; }

        public string Nome { get; set; }

        public TipoOpcaoTelaAltStatus TipoOpcao { get; set; }

        public int CodSta { get; set; }
    }

    /// <summary>
    /// Values are implicit, running from zero to eight in declaration order, so reordering or
    /// inserting members changes their numbers.
    /// </summary>
    public enum TipoOpcaoTelaAltStatus
    {
        AlteracaoStatus,
        EmissaoNota,
        Faturamento,
        AnexosPedido,
        ImprimirPedido,
        AlterarOrcamento,
        AlterarTransportadoraPedido,
        ConferenciaPedido,
        RegistroAtendimento
    }
}
