/*
 * Shows a list screen as a fragment: a one-column RecyclerView with optional pull-to-refresh. A
 * generic controller drives the screen through the IListaView members. On first view creation the
 * fragment builds the controller, attaches itself to it, and then builds the adapter from the
 * FuncCount, FuncGetItem and ActionItemClick delegates. After that, refresh, search and reload
 * requests go back out through ActionRefresh, ActionSearch and ActionCancelSearch, and OnLoaded
 * redraws the grid.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Support.V7.Widget;
using QuavaRex.View;
using QuavaRex.Controller;
using Android.Support.V4.Widget;

namespace QuavaRexDroid
{
    public abstract class BaseFragLista<T, CONTROLLER> : FragmentNavegador, IListaView<T>, SwipeRefreshLayout.IOnRefreshListener, IBaseFragLista
        where CONTROLLER : IListaController<T>, new()    
    {
        /// <summary>
        /// Kept across view re-creation so the controller and its state survive when the fragment
        /// is shown again.
        /// </summary>
        protected CONTROLLER ListaController;
        SwipeRefreshLayout GridRefresh;

        public BaseAdapterLista<T> Adapter { get; protected set;}
        protected abstract BaseAdapterLista<T> CreateAdapter(Func<int> funcCount, Func<int, T> funcGetItem, Action<T> actionItemClick);
        public RecyclerView Grid { get; protected set; }
        public Action<string> ActionSearch { get; set; }
        public Action ActionCancelSearch { get; set; }
        public Func<int> FuncCount { get; set; }
        public Func<int, T> FuncGetItem { get; set; }
        public Action<T> ActionItemClick { get; set; }
        /// <summary>
        /// Decides, for a clicked item, whether the screen should close afterwards.
        /// </summary>
        public Func<T, bool> ResultadoBusca { get; set; }
        public Action ActionRefresh { get; set; }

        protected virtual int GetLayoutId()
        {
            return QuavaRexDroid.Resource.Layout.BaseFragLista;
        }

        protected int GetGridId()
        {
            return Resource.Id.Grid;
        }

        protected int GetSwipeRefreshGridId()
        {
            return Resource.Id.SwipeRefreshGrid;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(GetLayoutId(), container, false);

            InitialSetup(view);
            
            return view;
        }

        protected virtual void InitialSetup(View view)
        {
            Grid = view.FindViewById<RecyclerView>(GetGridId());
            // A span count of 1 lays the grid out as a single column.
            var gridLayoutManager = new GridLayoutManager(Context, 1);
            Grid.SetLayoutManager(gridLayoutManager);

            GridRefresh = view.FindViewById<SwipeRefreshLayout>(GetSwipeRefreshGridId());
            // The refresh container is optional, so layouts from GetLayoutId overrides may leave
            // it out.
            if (GridRefresh != null)
            {
                GridRefresh.SetOnRefreshListener(this);
            }

            // InitialSetup runs on every OnCreateView, for example each time Navegador puts this
            // fragment back into the container. The check keeps one controller per fragment
            // instance.
            if (ListaController == null)
            {
                ListaController = new CONTROLLER();

                ListaController.AttachListaView(this);
                ListaController.OnItemClick = OnItemClick;
            }

            // The adapter captures the delegates these properties hold at this moment. Assigning
            // them later does not reach an adapter that was already created.
            Adapter = CreateAdapter(FuncCount, FuncGetItem, ActionItemClick);
            Grid.SetAdapter(Adapter);
        }

        private void OnItemClick(T obj)
        {
            // A null ResultadoBusca counts as false, so the screen stays open after the click.
            if (ResultadoBusca?.Invoke(obj) ?? false)
            {
                Navegador.CloseFragment(this);
            }
        }

        public void OnRefresh()
        {
            // Hides the swipe spinner straight away, so the layout's own indicator is not left
            // spinning while ActionRefresh runs.
            GridRefresh.Refreshing = false;

            ActionRefresh?.Invoke();
        }

        public void OnLoaded()
        {
            // Rebinds every row, because the adapter cannot tell which items the delegates now
            // return differently.
            Adapter.NotifyDataSetChanged();
        }

        public void ShowError(string msg)
        {
            DialogBuilder.MessageBox(Context, msg);
        }

        public void ShowLoading()
        {
        }

        public void Search(string newText)
        {
            // An empty text cancels the search, which reloads the whole list.
            if (string.IsNullOrEmpty(newText))
                ActionCancelSearch?.Invoke();
            else
                ActionSearch?.Invoke(newText);
        }

        public void RecarregarRegistros()
        {
            ActionRefresh?.Invoke();
        }
    }
}
