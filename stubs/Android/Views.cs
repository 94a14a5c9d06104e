// Stand-in for Mono.Android's Android.Views, Android.Views.InputMethods and Android.Widget: a
// tree of views built from the app's layout XML, with the state that the phone shows and taps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;

namespace Android.Views
{
    /// <summary>
    /// Whether a view shows.
    /// </summary>
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    /// <summary>
    /// A view: id, visibility, enabled state and the Click event that a tap raises.
    /// </summary>
    public class View : Java.Lang.Object
    {
        ViewStates visibility;
        bool enabled = true;

        public View(Context context) { Context = context; }

        public Context Context { get; }
        public int Id { get; set; }
        public ViewStates Visibility { get => visibility; set { CheckThread(); visibility = value; } }
        public bool Enabled { get => enabled; set { CheckThread(); enabled = value; } }
        public IBinder WindowToken => null;
        internal ViewGroup Parent { get; set; }
        internal Color? Background { get; private set; }
        internal virtual IReadOnlyList<View> Children => Array.Empty<View>();

        public event EventHandler Click;

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public void SetBackgroundColor(Color color) => Background = color;

        /// <summary>
        /// As on Android, only the UI thread may change a view that is on the screen.
        /// </summary>
        internal void CheckThread()
        {
            var root = this;
            while (root.Parent != null) root = root.Parent;
            if (Android.App.Phone.Looper.IsOtherThread && (Context as Android.App.Activity)?.Content == root)
                throw new InvalidOperationException("Only the original thread that created a view hierarchy can touch its views.");
        }

        public T FindViewById<T>(int id) where T : View => Find(v => v.Id == id, false) as T;

        /// <summary>
        /// Depth-first search of this view and those under it; with visibleOnly, hidden branches are skipped.
        /// </summary>
        internal View Find(Func<View, bool> match, bool visibleOnly)
        {
            if (visibleOnly && Visibility != ViewStates.Visible) return null;
            if (match(this)) return this;
            foreach (var child in Children)
                if (child.Find(match, visibleOnly) is View found) return found;
            return null;
        }

        /// <summary>
        /// Takes the layout attributes that this kind of view knows.
        /// </summary>
        internal virtual void Inflated(XElement e)
        {
            if (Apk.Attr(e, "id") is string id) Id = Apk.Id(id);
            if (Apk.Attr(e, "visibility") is string v) Visibility = v == "gone" ? ViewStates.Gone : v == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            if (Apk.Attr(e, "enabled") == "false") Enabled = false;
        }
    }

    /// <summary>
    /// A view that holds other views.
    /// </summary>
    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        internal override IReadOnlyList<View> Children => children;
        public int ChildCount => children.Count;

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public void AddView(View child)
        {
            CheckThread();
            if (child.Parent != null) throw new InvalidOperationException("The specified child already has a parent.");
            child.Parent = this;
            children.Add(child);
        }

        public void RemoveView(View child)
        {
            if (children.Remove(child)) child.Parent = null;
        }

        public void RemoveAllViews()
        {
            children.ForEach(c => c.Parent = null);
            children.Clear();
        }
    }

    /// <summary>
    /// Builds view trees from the app's layout XML. A fragment tag makes its fragment in the
    /// owner's fragment manager (or takes the one there with that id) and puts its view in place.
    /// </summary>
    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;
        readonly FragmentManager fragments;

        internal LayoutInflater(Context context, FragmentManager fragments)
        {
            this.context = context;
            this.fragments = fragments;
        }

        public static LayoutInflater From(Context context) => new LayoutInflater(context, (context as Android.App.Activity)?.Fragments);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Build(Apk.Xml(resource).Root);
            if (root == null || !attachToRoot) return view;
            root.AddView(view);
            return root;
        }

        View Build(XElement e)
        {
            View view;
            if (e.Name.LocalName == "fragment")
            {
                var id = Apk.Id(Apk.Attr(e, "id"));
                if (fragments == null) throw new InvalidOperationException("A <fragment> tag needs an activity or a fragment to inflate it");
                var fragment = fragments.FindFragmentById(id);
                if (fragment == null)
                {
                    fragment = (Fragment)Activator.CreateInstance(Apk.AppType(Apk.Attr(e, "name") ?? Apk.Attr(e, "class")));
                    fragments.Attach(fragment, id);
                }
                view = fragments.CreateView(fragment, null) ?? new View(context);
                if (view.Id == 0) view.Id = id;
            }
            else
            {
                view = (View)Activator.CreateInstance(Apk.ViewType(e.Name.LocalName, e.HasElements), context);
                view.Inflated(e);
                if (view is ViewGroup group)
                    foreach (var child in e.Elements()) group.AddView(Build(child));
            }
            return view;
        }
    }

    /// <summary>
    /// A menu: the options menu of an activity, or the items of a bottom navigation.
    /// </summary>
    public interface IMenu : Android.Runtime.IJavaObject
    {
        IMenuItem FindItem(int id);
    }

    /// <summary>
    /// An item of a menu.
    /// </summary>
    public interface IMenuItem : Android.Runtime.IJavaObject
    {
        int ItemId { get; }
        View ActionView { get; }
    }

    /// <summary>
    /// The items of a menu, from menu XML.
    /// </summary>
    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        readonly Context context;

        public Menu(Context context) { this.context = context; }

        public List<Item> Items { get; } = new List<Item>();

        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);

        public void Inflate(int menuRes)
        {
            foreach (var e in Apk.Xml(menuRes).Root.Descendants("item"))
            {
                var actionClass = Apk.Attr(e, "actionViewClass");
                Items.Add(new Item
                {
                    ItemId = Apk.Attr(e, "id") is string id ? Apk.Id(id) : 0,
                    Title = Apk.Text(Apk.Attr(e, "title")),
                    ActionView = actionClass == null ? null : (View)Activator.CreateInstance(Apk.ViewType(actionClass, false), context),
                });
            }
        }

        /// <summary>
        /// One item of a menu.
        /// </summary>
        internal sealed class Item : Java.Lang.Object, IMenuItem
        {
            public int ItemId { get; set; }
            public string Title { get; set; }
            public View ActionView { get; set; }
        }
    }

    /// <summary>
    /// Fills a menu from menu XML.
    /// </summary>
    public class MenuInflater : Java.Lang.Object
    {
        internal MenuInflater() { }

        public void Inflate(int menuRes, IMenu menu) => ((Menu)menu).Inflate(menuRes);
    }
}

namespace Android.Views.InputMethods
{
    /// <summary>
    /// The soft keyboard; the stand-in has none to hide.
    /// </summary>
    public class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => true;
    }

    /// <summary>
    /// How to hide the soft keyboard.
    /// </summary>
    [Flags]
    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }
}

namespace Android.Widget
{
    using Android.Views;

    /// <summary>
    /// A view that shows text, with an error mark when Error is set.
    /// </summary>
    public class TextView : View
    {
        public TextView(Context context) : base(context) { }

        string text = "", error;

        public string Text { get => text; set { CheckThread(); text = value ?? ""; } }
        public string Error { get => error; set { CheckThread(); error = value; } }
        internal bool Password { get; private set; }

        internal override void Inflated(XElement e)
        {
            base.Inflated(e);
            Text = Apk.Text(Apk.Attr(e, "text"));
            Password = Apk.Attr(e, "inputType")?.Contains("Password") == true;
        }
    }

    /// <summary>
    /// A text field that the user types into.
    /// </summary>
    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    /// <summary>
    /// A push button.
    /// </summary>
    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    /// <summary>
    /// A busy indicator.
    /// </summary>
    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
    }

    /// <summary>
    /// An image.
    /// </summary>
    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
    }

    /// <summary>
    /// Lays its children in a row or a column.
    /// </summary>
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    /// <summary>
    /// Stacks its children.
    /// </summary>
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
    }

    /// <summary>
    /// Places its children relative to each other.
    /// </summary>
    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
    }

    /// <summary>
    /// Scrolls its child.
    /// </summary>
    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
    }
}
