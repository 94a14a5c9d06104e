/*
 * Connects a generic list view to a BaseDataSource subclass. The view reads the count and the
 * items through delegates, and its search, cancel and refresh actions restart the data source's
 * search. AttachListaView must run first, because it creates the data source that the other
 * members use.
 */
using System;
using QuavaRex.Controller.DataSources;
using QuavaRex.View;

namespace QuavaRex.Controller
{
    public class ListaController<T, DS> : IListaController<T>
        where DS : BaseDataSource<T>, new()
    {
        protected DS listaDataSource;
        protected IListaView<T> ListaView;
        string textoPesquisado = string.Empty;
        public Action<T> OnItemClick { get; set; }

        public virtual void AttachListaView(IListaView<T> listaView)
        {
            ListaView = listaView;
            ListaView.ActionSearch = Search;
            ListaView.ActionCancelSearch = CancelSearch;
            ListaView.ActionItemClick = ItemClick;
            ListaView.ActionRefresh = Refresh;
            // Count includes the trailing placeholder, so the view shows one extra row while more
            // pages may follow.
            ListaView.FuncCount = () => listaDataSource.Count;
            ListaView.FuncGetItem = GetItem;

            listaDataSource = new DS();
            listaDataSource.OnError = listaView.ShowError;
            listaDataSource.OnLoading = listaView.ShowLoading;
            listaDataSource.OnLoaded = listaView.OnLoaded;
        }

        protected void Refresh()
        {
            listaDataSource.Pesquisar(textoPesquisado);
        }    

        void ItemClick(T obj)
        {
            OnItemClick?.Invoke(obj);
        }

        T GetItem(int index)
        {
            // Reading a row also checks whether it is the last one, so scrolling to the
            // placeholder fetches the next page.
            listaDataSource.CheckLoadMore(index);
            return listaDataSource[index];
        }

        void Search(string texto)
        {
            textoPesquisado = texto;
            listaDataSource.Pesquisar(texto);
        }

        void CancelSearch()
        {
            // Re-queries only when a search was active, so cancelling with no search text makes no
            // network call.
            if (textoPesquisado != string.Empty) {
                textoPesquisado = string.Empty;
                listaDataSource.Pesquisar(string.Empty);
            }            
        }
    }
}
