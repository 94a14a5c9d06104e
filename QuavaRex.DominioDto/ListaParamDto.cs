/*
 * Root of the list-parameter chain; Filtro defaults to null and Max to zero.
 */
namespace QuavaRex.DominioDto
{
    public class ListaParamDto
    {
        public string Filtro { get; set; }

        public int Max { get; set; }
    }
}
