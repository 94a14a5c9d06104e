// Stand-in for the Xamarin.Android support libraries (Android.Support.V4.App, V4.Widget, V4.Content,
// V7.App, V7.Widget, Design.Widget): fragments, lists, refresh, search and bottom navigation.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Menu = Android.Views.Menu;

namespace Android.Support.V4.App
{
    /// <summary>
    /// An activity that hosts support fragments.
    /// </summary>
    public class FragmentActivity : Activity
    {
        public FragmentManager SupportFragmentManager => Fragments;
    }

    /// <summary>
    /// A part of an activity's screen with its own view, made by OnCreateView when it is added.
    /// </summary>
    public class Fragment : Java.Lang.Object
    {
        FragmentManager children;

        internal Android.App.Activity Host { get; set; }
        public Context Context => Host;
        public FragmentActivity Activity => Host as FragmentActivity;
        public FragmentManager ChildFragmentManager => children ??= new FragmentManager(this);
        public int Id { get; internal set; }
        public View View { get; internal set; }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
    }

    /// <summary>
    /// The fragments of an activity, or the children of a fragment, each with its id (its
    /// container's, or its fragment tag's).
    /// </summary>
    public class FragmentManager : Java.Lang.Object
    {
        readonly Android.App.Activity activity;
        readonly Fragment parent;
        readonly List<Fragment> added = new List<Fragment>();

        internal FragmentManager(Android.App.Activity activity) { this.activity = activity; }

        internal FragmentManager(Fragment parent) { this.parent = parent; }

        Android.App.Activity Host => activity ?? parent.Host;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public Fragment FindFragmentById(int id) => added.LastOrDefault(f => f.Id == id);

        internal void Attach(Fragment fragment, int id)
        {
            fragment.Host = Host;
            fragment.Id = id;
            added.Add(fragment);
        }

        internal View CreateView(Fragment fragment, ViewGroup container) =>
            fragment.View = fragment.OnCreateView(new LayoutInflater(Host, fragment.ChildFragmentManager), container, null);

        internal void Replace(int containerId, Fragment fragment)
        {
            var root = activity != null ? activity.Content : parent.View;
            var container = root?.FindViewById<ViewGroup>(containerId)
                ?? throw new ArgumentException($"No view found for id {Apk.Name(containerId)} for fragment {fragment.GetType().Name}");
            foreach (var old in added.Where(f => f.Id == containerId && f != fragment).ToList()) Remove(old);
            if (added.Contains(fragment)) return;
            Attach(fragment, containerId);
            if (CreateView(fragment, container) is View view) container.AddView(view);
        }

        internal void Remove(Fragment fragment)
        {
            if (!added.Remove(fragment)) return;
            fragment.View?.Parent?.RemoveView(fragment.View);
            fragment.View = null;
            fragment.Host = null;
        }
    }

    /// <summary>
    /// Changes to the fragments, carried out later on the UI thread, as Android does.
    /// </summary>
    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<Action> steps = new List<Action>();

        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            steps.Add(() => manager.Replace(containerViewId, fragment));
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            steps.Add(() => manager.Remove(fragment));
            return this;
        }

        public int Commit()
        {
            var all = steps.ToList();
            Phone.Looper.Post(() => all.ForEach(step => step()));
            return 0;
        }
    }

    /// <summary>
    /// Notifications (compile-only: nothing reaches them).
    /// </summary>
    public class NotificationCompat : Java.Lang.Object
    {
        /// <summary>
        /// Builds a notification.
        /// </summary>
        public class Builder : Java.Lang.Object
        {
            public Builder(Context context, string channelId) { }

            public Builder SetTicker(string tickerText) => this;
            public Builder SetContentTitle(string title) => this;
            public Builder SetContentText(string text) => this;
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetAutoCancel(bool autoCancel) => this;
            public Builder SetContentIntent(PendingIntent intent) => this;
            public Notification Build() => new Notification();
        }
    }
}

namespace Android.Support.V4.Widget
{
    /// <summary>
    /// Pull to refresh around a list: a pull sets Refreshing and calls the listener.
    /// </summary>
    public class SwipeRefreshLayout : ViewGroup
    {
        IOnRefreshListener listener;

        public SwipeRefreshLayout(Context context) : base(context) { }

        public bool Refreshing { get; set; }

        public void SetOnRefreshListener(IOnRefreshListener listener) => this.listener = listener;

        internal void Pull()
        {
            Refreshing = true;
            listener?.OnRefresh();
        }

        /// <summary>
        /// Told when the user pulls to refresh.
        /// </summary>
        public interface IOnRefreshListener
        {
            void OnRefresh();
        }
    }
}

namespace Android.Support.V4.Content
{
    /// <summary>
    /// Gives content URIs for the app's files, from the paths of the manifest's provider.
    /// </summary>
    public class FileProvider : Java.Lang.Object
    {
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            var provider = Apk.Xml("AndroidManifest.xml").Root.Descendants("provider")
                .FirstOrDefault(p => (Apk.Attr(p, "authorities") ?? "").Split(';').Contains(authority))
                ?? throw new ArgumentException($"Couldn't find meta-data for provider with authority {authority}");
            var paths = Apk.Xml(Apk.Id(Apk.Attr(provider.Element("meta-data"), "resource"))).Root;
            foreach (var root in paths.Elements("cache-path"))
            {
                var dir = Path.GetFullPath(Path.Combine(context.CacheDir.AbsolutePath, Apk.Attr(root, "path") ?? "."));
                var relative = Path.GetRelativePath(dir, file.AbsolutePath);
                if (!relative.StartsWith("..") && !Path.IsPathRooted(relative))
                    return Android.Net.Uri.Parse($"content://{authority}/{Apk.Attr(root, "name")}/{relative.Replace('\\', '/')}");
            }
            throw new ArgumentException($"Failed to find configured root that contains {file.AbsolutePath}");
        }
    }
}

namespace Android.Support.V7.App
{
    /// <summary>
    /// The app's activities' base.
    /// </summary>
    public class AppCompatActivity : FragmentActivity { }
}

namespace Android.Support.V7.Widget
{
    /// <summary>
    /// A list. At layout time (a message after SetAdapter or a Notify call) it asks its adapter for
    /// every row: count, view type, holder, bind. The rows are the holders' item views.
    /// </summary>
    public class RecyclerView : ViewGroup
    {
        readonly List<ViewHolder> holders = new List<ViewHolder>();
        Adapter adapter;
        bool layoutPending;

        public RecyclerView(Context context) : base(context) { }

        internal IReadOnlyList<ViewHolder> Holders => holders;

        public Adapter GetAdapter() => adapter;

        public void SetAdapter(Adapter adapter)
        {
            this.adapter?.Views.Remove(this);
            this.adapter = adapter;
            adapter?.Views.Add(this);
            holders.ForEach(h => h.AdapterPosition = -1);
            holders.Clear();
            RemoveAllViews();
            RequestLayout();
        }

        public void SetLayoutManager(LayoutManager layout) { }

        internal void RequestLayout()
        {
            if (layoutPending) return;
            layoutPending = true;
            Phone.Looper.Post(Layout);
        }

        void Layout()
        {
            layoutPending = false;
            var old = holders.ToList();
            holders.Clear();
            RemoveAllViews();
            for (int i = 0, count = adapter?.ItemCount ?? 0; i < count; i++)
            {
                var type = adapter.GetItemViewType(i);
                var holder = i < old.Count && old[i].ItemViewType == type ? old[i] : adapter.OnCreateViewHolder(this, type);
                holder.ItemViewType = type;
                holder.AdapterPosition = i;
                holders.Add(holder);
                AddView(holder.ItemView);
                adapter.OnBindViewHolder(holder, i);
            }
            old.Except(holders).ToList().ForEach(h => h.AdapterPosition = -1);
        }

        internal void Rebind(int position)
        {
            if (layoutPending) return;
            if (position < holders.Count && adapter.GetItemViewType(position) == holders[position].ItemViewType)
                adapter.OnBindViewHolder(holders[position], position);
            else
                RequestLayout();
        }

        /// <summary>
        /// Gives a list its rows.
        /// </summary>
        public abstract class Adapter : Java.Lang.Object
        {
            internal List<RecyclerView> Views { get; } = new List<RecyclerView>();

            public abstract int ItemCount { get; }

            public virtual int GetItemViewType(int position) => 0;

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public void NotifyDataSetChanged() => Views.ForEach(v => v.RequestLayout());

            public void NotifyItemChanged(int position) => Views.ToList().ForEach(v => Phone.Looper.Post(() => v.Rebind(position)));
        }

        /// <summary>
        /// A row's view and its place in the list.
        /// </summary>
        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView; }

            public View ItemView { get; }
            public int AdapterPosition { get; internal set; } = -1;
            public int ItemViewType { get; internal set; }
        }

        /// <summary>
        /// How a list places its rows; the stand-in shows them all, in order.
        /// </summary>
        public abstract class LayoutManager : Java.Lang.Object { }
    }

    /// <summary>
    /// Rows in a column.
    /// </summary>
    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context) { }
    }

    /// <summary>
    /// Rows in a grid.
    /// </summary>
    public class GridLayoutManager : LinearLayoutManager
    {
        public GridLayoutManager(Context context, int spanCount) : base(context) { }
    }

    /// <summary>
    /// A card around its content.
    /// </summary>
    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context) { }
    }

    /// <summary>
    /// A bar with a title.
    /// </summary>
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }

        public string Title { get; set; }

        internal override void Inflated(XElement e)
        {
            base.Inflated(e);
            Title = Apk.Text(Apk.Attr(e, "title"));
        }
    }

    /// <summary>
    /// A search field; typing raises QueryTextChange.
    /// </summary>
    public class SearchView : LinearLayout
    {
        public SearchView(Context context) : base(context) { }

        public string Query { get; private set; } = "";

        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;

        internal void Type(string text)
        {
            Query = text ?? "";
            QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(false, Query));
        }

        /// <summary>
        /// The search text after a change.
        /// </summary>
        public class QueryTextChangeEventArgs : EventArgs
        {
            public QueryTextChangeEventArgs(bool handled, string newText)
            {
                Handled = handled;
                NewText = newText;
            }

            public bool Handled { get; set; }
            public string NewText { get; }
        }
    }
}

namespace Android.Support.Design.Widget
{
    /// <summary>
    /// The bottom navigation, its items from its app:menu. Selecting an item asks the listener,
    /// and the item becomes the selected one when the listener agrees.
    /// </summary>
    public class BottomNavigationView : FrameLayout
    {
        IOnNavigationItemSelectedListener listener;
        int selected;

        public BottomNavigationView(Context context) : base(context) { Items = new Menu(context); }

        internal Menu Items { get; }

        public void SetOnNavigationItemSelectedListener(IOnNavigationItemSelectedListener listener) => this.listener = listener;

        public int SelectedItemId
        {
            get => selected;
            set
            {
                if (Items.FindItem(value) is IMenuItem item && (listener?.OnNavigationItemSelected(item) ?? true))
                    selected = value;
            }
        }

        internal override void Inflated(XElement e)
        {
            base.Inflated(e);
            if (Apk.Attr(e, "menu") is string menu) Items.Inflate(Apk.Id(menu));
            selected = Items.Items.FirstOrDefault()?.ItemId ?? 0;
        }

        /// <summary>
        /// Told when an item is selected; true makes it the selected item.
        /// </summary>
        public interface IOnNavigationItemSelectedListener
        {
            bool OnNavigationItemSelected(IMenuItem item);
        }
    }

    /// <summary>
    /// A round action button.
    /// </summary>
    public class FloatingActionButton : ImageView
    {
        public FloatingActionButton(Context context) : base(context) { }
    }

    /// <summary>
    /// A fragment shown as a sheet from the bottom (compile-only).
    /// </summary>
    public class BottomSheetDialogFragment : Fragment { }
}
