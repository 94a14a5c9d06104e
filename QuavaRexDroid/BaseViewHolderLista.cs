/*
 * Base row holder that raises the item-click action for whatever item sits at the holder's current
 * adapter position. Subclasses draw the item in Mostrar.
 */
using System;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;

namespace QuavaRexDroid
{
    public abstract class BaseViewHolderLista<T> : RecyclerView.ViewHolder
    {
        BaseAdapterLista<T> Adapter;

        public BaseViewHolderLista(View view, BaseAdapterLista<T> adapter, Action<T> itemClick) : base(view)
        {
            Adapter = adapter;

            view.Click += (object sender, EventArgs args) =>
            {
                // Looks the item up when the click happens instead of keeping the bound item, so a
                // recycled holder reports the row it shows now.
                itemClick?.Invoke(Adapter.FuncGetItem(AdapterPosition));
            };
        }

        public abstract void Mostrar(T obj);
    }
}
