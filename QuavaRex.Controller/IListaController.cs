/*
 * Lets a list view be attached to a controller and item clicks be handled.
 */
using QuavaRex.View;
using System;

namespace QuavaRex.Controller
{
    public interface IListaController<T>
    {
        void AttachListaView(IListaView<T> listaView);
        Action<T> OnItemClick { get; set; }
    }
}
