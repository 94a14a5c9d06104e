/*
 * Pages a server-side list into an in-memory list for a scrolling view, fetching the next page on
 * a worker thread when the view reaches the last row. A trailing default(T) entry marks that more
 * data may follow. It is removed before each page is appended and added back unless the page came
 * back short. A search counter discards pages that finish after Pesquisar has started a new
 * search, and the loading and end-of-data flags stop duplicate or needless fetches. Subclasses
 * supply only GetPage.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using QuavaRex.Common;
using QuavaRex.DominioDto;
using QuavaRex.View;

namespace QuavaRex.Controller.DataSources
{
    public abstract class BaseDataSource<T> : IDataSource
    {
        int pagina               = 0;
        bool fimDosDados         = false;
        bool loadingData         = false;
        int itensPorPagina       = 50;
        /// <summary>
        /// Search generation: each Pesquisar increments it so that older fetches can tell they are
        /// stale.
        /// </summary>
        int pesquisa             = 0;
        IList<T> itensSource     = new List<T>();

        public BaseDataSource() {
            // Starts with the placeholder alone, so Count is 1 and asking for row 0 triggers the
            // first page.
            itensSource.Add(default(T));
        }

        public abstract IList<T> GetPage(int pagina);

        public Action<int> ItemRemoved              {get;set;}
        public Action<int, int> ItemRangeInserted   {get;set;}
        public string Filtro                        {get;set;}
        public Action OnLoading                     {get;set;}
        public Action<string> OnError               {get;set;}
        public Action OnLoaded                      {get;set;}

        
        public int Count
        {
            get { return itensSource.Count; }
        }

        public int ItensPorPagina
        {
            get { return itensPorPagina; }
            set { itensPorPagina = value; }
        }

        public T this[int index] {
            get {
                return itensSource[index];                
            }
        }

        public void Remove(int index)
        {
            itensSource.RemoveAt(index);
        }

        public void Replace(int index, T obj)
        {
            itensSource[index] = obj;
        }

        public void CheckLoadMore(int row)
        {
            if (loadingData || fimDosDados)
                return;

            var currCount = itensSource.Count - 1;
            if(row == currCount)
            {
                GetNewPage();
            }
        }

        public void RemoveLastItemNull()
        {
            int orig = itensSource.Count;
            if(orig == 0)
                return;
            int pos = orig - 1;
            if(itensSource[pos] == null)
            {
                itensSource.RemoveAt(pos);
                ItemRemoved?.Invoke(pos);
            }
        }

        protected void DoLoaded(IList<T> items)
        {
            int pos = -1;
            try {
                RemoveLastItemNull();
                if(items == null)
                    return ;

                pos = itensSource.Count;
                // A short page marks the end. With 50 per page, 50 items are followed by a new
                // placeholder, while 20 items set fimDosDados and get none.
                fimDosDados = (items.Count < ItensPorPagina);
                foreach (var item in items)
                {
                    itensSource.Add(item);
                }
                if(!fimDosDados) {
                    itensSource.Add(default(T));
                }
            }
            finally {
                loadingData = false;
                if(pos >= 0)
                    ItemRangeInserted?.Invoke(pos, items.Count);
                OnLoaded?.Invoke(); 
            }
        } 
        
        void DoLoading()
        {
            loadingData = true;
            OnLoading?.Invoke();
        }

        void DoError(string msg)
        {
            // Stops CheckLoadMore from retrying after a failure. Pesquisar fetches regardless of
            // the flag, and its loaded page sets the flag again.
            fimDosDados = true;
            OnError?.Invoke(msg);            
        }

        async void GetNewPage()
        {
            DoLoading();
            var pesquisaPedida = pesquisa;
            var result = await Task.Run(()=>
            {
                var result = new ResultTask<IList<T>>();
                try
                {
                    var page = GetPage(pagina);
                    result.Sucesso(page);
                }
                catch(Exception ex)
                {
                    result.Falha(ex);
                }
                return result;
            });

            // A Pesquisar started meanwhile owns the list and the page number; this page is the old
            // filter's and is dropped.
            if (pesquisaPedida != pesquisa)
                return;
            // The page number advances only on success, so a failed page would be requested again.
            // DoLoaded runs either way to drop the placeholder and clear loadingData.
            if (result.IsSucesso)
                pagina++;
            DoLoaded(result.Tag);
            if(!result.IsSucesso)
                DoError(result.ErrorMsg);
        }

        public void Pesquisar(string text)
        {
            Filtro = text;
            pesquisa++;
            pagina = 0;
            // Clearing also drops the placeholder, and OnLoaded lets the view redraw empty before
            // the first page for the new filter arrives.
            itensSource.Clear();
            OnLoaded?.Invoke();
            GetNewPage();            
        }
    }
}
