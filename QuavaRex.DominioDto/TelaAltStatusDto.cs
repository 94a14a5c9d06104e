/*
 * Plain carrier of a Codigo integer and a Titulo string, with no behavior.
 */
namespace QuavaRex.DominioDto
{
    public class TelaAltStatusDto
    {
        public int Codigo { get; set; }

        public string Titulo { get; set; }
    }
}
