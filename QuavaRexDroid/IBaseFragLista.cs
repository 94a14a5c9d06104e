/*
 * Contract for list fragments that can reload their records and take search text.
 */
namespace QuavaRexDroid
{
    public interface IBaseFragLista
    {

        void RecarregarRegistros();
        void Search(string newText);
    }
}
