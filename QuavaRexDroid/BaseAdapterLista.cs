/*
 * Supplies a RecyclerView with rows drawn from caller-supplied delegates rather than a stored
 * list, so the count and the items are read fresh each time the view asks. GetItemViewType picks a
 * row kind from the item itself: a null item becomes a loading row, and anything else becomes a
 * normal row. OnCreateViewHolder then inflates the loading layout or defers to the subclass's
 * CriaViewHolder. OnBindViewHolder fills only normal rows, through the holder's Mostrar.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Java.IO;
using QuavaRex.View;
using Console = System.Console;

namespace QuavaRexDroid
{
    public abstract class BaseAdapterLista<T> : RecyclerView.Adapter
    {
        /// <summary>
        /// Row kinds returned by GetItemViewType and compared in OnCreateViewHolder.
        /// </summary>
        readonly int VIEW_TYPE_NORMAL = 0;
        readonly int VIEW_TYPE_LOAD_MORE = 1;
        Func<int> FuncCount;
        /// <summary>
        /// Internal so that BaseViewHolderLista can resolve the clicked item at click time.
        /// </summary>
        internal Func<int, T> FuncGetItem;
        protected Action<T> ActionItemClick;

        protected abstract BaseViewHolderLista<T> CriaViewHolder(ViewGroup parent);

        public BaseAdapterLista(Func<int> funcCount, Func<int, T> funcGetItem, Action<T> actionItemClick)
        {
            FuncCount = funcCount;
            FuncGetItem = funcGetItem;
            ActionItemClick = actionItemClick;
        }

        /// <summary>
        /// Calls the delegate on every query with no caching, so the count follows the data source
        /// as soon as the adapter is notified.
        /// </summary>
        public override int ItemCount => FuncCount();

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Loading rows have nothing to show. Every other holder must come from CriaViewHolder,
            // or the cast fails.
            if (!(holder is LoadMoreViewHolder))
                PreencherViewHolder((BaseViewHolderLista<T>)holder, position);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            if (viewType == VIEW_TYPE_LOAD_MORE)
            {
                View loadingMoreView = LayoutInflater.From(parent.Context).Inflate(QuavaRexDroid.Resource.Layout.LoadMoreLayout, parent, attachToRoot: false);
                return new LoadMoreViewHolder(loadingMoreView);
            }
            else
            {
                return CriaViewHolder(parent);
            }
        }

        public override int GetItemViewType(int position)
        {
            // Example: if FuncGetItem(5) returns null, position 5 gets type 1 and shows
            // LoadMoreLayout instead of an item row.
            var item = GetItem(position);
            return (item != null) ? VIEW_TYPE_NORMAL : VIEW_TYPE_LOAD_MORE;
        }

        public T GetItem(int position)
        {
            return FuncGetItem(position);
        }

        private void PreencherViewHolder(BaseViewHolderLista<T> viewHolder, int position)
        {
            var item = FuncGetItem(position);

            viewHolder.Mostrar(item);
        }
    }
}
