/*
 * Plain carrier of six string fields; Data and Hora are text rather than date types, so no parsing
 * or checking happens here.
 */
namespace QuavaRex.DominioDto
{
    public class HistoricoStatusPedidoDto
    {
        public string Data { get; set; }

        public string Hora { get; set; }

        public string LoginUsu { get; set; }

        public string NomeStaAnt { get; set; }

        public string NomeStaNov { get; set; }

        public string Obs { get; set; }
    }
}
