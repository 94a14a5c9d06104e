/*
 * Base class for every fragment a Navegador stacks. It carries a title for the action bar and a
 * link back to its stack.
 */
using Android.Support.V4.App;

namespace QuavaRexDroid
{
    public class FragmentNavegador : Fragment
    {
        /// <summary>
        /// An empty title makes MainActivity fall back to the app name.
        /// </summary>
        public virtual string ObterTitulo() { return string.Empty; }
        public Navegador Navegador { get; set; }        
    }
}
