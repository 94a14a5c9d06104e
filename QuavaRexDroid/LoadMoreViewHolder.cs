/*
 * Placeholder holder for the adapter's loading row. It has no views to fill, so the adapter skips
 * binding it.
 */
using Android.Support.V7.Widget;
using Android.Views;

namespace QuavaRexDroid
{
    public class LoadMoreViewHolder : RecyclerView.ViewHolder
    {
        public LoadMoreViewHolder(View itemView) : base(itemView)
        {
        }
    }
}
