// Stand-in for Mono.Android's Android.Content, Android.App and Android.Preferences: the app's
// context, intents, activities, dialogs and shared preferences, all acting on the one phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace Android.Content
{
    /// <summary>
    /// The app's access to the phone. It keeps no state of its own: preferences, the cache folder
    /// and the started activities belong to the current phone, whichever Context asks.
    /// </summary>
    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string NotificationService = "notification";

        public Resources Resources { get; } = new Resources();
        public string PackageName => Apk.Package;

        public Java.IO.File CacheDir
        {
            get
            {
                var dir = Path.Combine(Android.App.Phone.DataDir, "cache");
                Directory.CreateDirectory(dir);
                return new Java.IO.File(dir);
            }
        }

        public Java.Lang.Object GetSystemService(string name) =>
            name == InputMethodService ? new InputMethodManager() : name == NotificationService ? new Android.App.NotificationManager() : null;

        public void StartActivity(Intent intent) => Android.App.Phone.StartActivity(intent);

        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
    }

    /// <summary>
    /// What to start: one of the app's activities, or an action on data for another app.
    /// </summary>
    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";

        public Intent() { }

        public Intent(string action) { Action = action; }

        public Intent(Context packageContext, System.Type type) { Component = type; }

        internal System.Type Component { get; }
        public string Action { get; set; }
        public Android.Net.Uri Data { get; private set; }
        public string Type { get; private set; }
        public ActivityFlags Flags { get; set; }

        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }
    }

    /// <summary>
    /// Flags of an intent.
    /// </summary>
    [Flags]
    public enum ActivityFlags { GrantReadUriPermission = 1, ClearTop = 0x4000000, NewTask = 0x10000000 }

    /// <summary>
    /// The button of a dialog that was pressed (-1 positive, -2 negative).
    /// </summary>
    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }

        public int Which { get; }
    }

    /// <summary>
    /// Key-value settings kept by the phone.
    /// </summary>
    public interface ISharedPreferences : IJavaObject
    {
        bool Contains(string key);
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    /// <summary>
    /// Changes to shared preferences, written together on Commit.
    /// </summary>
    public interface ISharedPreferencesEditor : IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor Remove(string key);
        bool Commit();
        void Apply();
    }

    /// <summary>
    /// The default shared preferences, in the phone's data folder as Android keeps them
    /// (shared_prefs/PACKAGE_preferences.xml), read afresh on every open.
    /// </summary>
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly object gate = new object();
        readonly Dictionary<string, string> values;

        SharedPreferences() { values = Read(); }

        public static ISharedPreferences Open() => new SharedPreferences();

        static string FilePath => Path.Combine(Android.App.Phone.DataDir, "shared_prefs", Apk.Package + "_preferences.xml");

        static Dictionary<string, string> Read()
        {
            lock (gate)
                return !File.Exists(FilePath) ? new Dictionary<string, string>()
                    : XDocument.Load(FilePath).Root.Elements("string").ToDictionary(e => (string)e.Attribute("name"), e => e.Value);
        }

        public bool Contains(string key) => values.ContainsKey(key);

        public string GetString(string key, string defValue) => values.TryGetValue(key, out var v) ? v : defValue;

        public ISharedPreferencesEditor Edit() => new Editor();

        /// <summary>
        /// The pending changes; a null value removes its key.
        /// </summary>
        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly Dictionary<string, string> changes = new Dictionary<string, string>();

            public ISharedPreferencesEditor PutString(string key, string value) { changes[key] = value; return this; }

            public ISharedPreferencesEditor Remove(string key) { changes[key] = null; return this; }

            public void Apply() => Commit();

            public bool Commit()
            {
                lock (gate)
                {
                    var all = Read();
                    foreach (var c in changes)
                        if (c.Value == null) all.Remove(c.Key); else all[c.Key] = c.Value;
                    Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                    new XElement("map", all.Select(p => new XElement("string", new XAttribute("name", p.Key), p.Value))).Save(FilePath);
                    return true;
                }
            }
        }
    }
}

namespace Android.Preferences
{
    /// <summary>
    /// Gives the app's default shared preferences.
    /// </summary>
    public static class PreferenceManager
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => SharedPreferences.Open();
    }
}

namespace Android.App
{
    /// <summary>
    /// Declares an activity; MainLauncher marks the one the phone starts.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public string RoundIcon { get; set; }
        public bool MainLauncher { get; set; }
    }

    /// <summary>
    /// A screen of the app. The phone creates it, runs OnCreate and then OnCreateOptionsMenu;
    /// its views hang under one content frame.
    /// </summary>
    public class Activity : Context
    {
        string title;

        public Activity()
        {
            Content = new FrameLayout(this);
            Fragments = new FragmentManager(this);
        }

        internal FrameLayout Content { get; }
        internal FragmentManager Fragments { get; }
        internal Menu OptionsMenu { get; private set; }

        public string Title
        {
            get => title ?? Apk.Text(GetType().GetCustomAttribute<ActivityAttribute>()?.Label) ?? GetType().Name;
            set => title = value;
        }

        public MenuInflater MenuInflater => new MenuInflater();

        internal void Create()
        {
            OnCreate(null);
            Phone.Looper.Post(() =>
            {
                var menu = new Menu(this);
                if (Phone.Activities.Contains(this) && OnCreateOptionsMenu(menu)) OptionsMenu = menu;
            });
        }

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual void OnBackPressed() => Finish();

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        public void SetContentView(int layoutResID)
        {
            Content.RemoveAllViews();
            LayoutInflater.From(this).Inflate(layoutResID, Content, true);
        }

        public T FindViewById<T>(int id) where T : View => Content.FindViewById<T>(id);

        public void Finish() => Phone.Looper.Post(() => Phone.Finish(this));

        public void RunOnUiThread(Action action)
        {
            if (Phone.Looper.IsCurrentThread) action(); else Phone.Looper.Post(action);
        }
    }

    /// <summary>
    /// A modal message with buttons. Shown, it is the phone's open dialog until a button closes it.
    /// </summary>
    public class AlertDialog : Java.Lang.Object
    {
        internal Context Owner { get; private set; }
        internal string TitleText { get; private set; }
        internal string Message { get; private set; }
        internal List<(string Label, int Which, EventHandler<DialogClickEventArgs> Handler)> Buttons { get; } = new List<(string, int, EventHandler<DialogClickEventArgs>)>();

        public void Show()
        {
            if (Phone.Looper.IsOtherThread) throw new InvalidOperationException("Can't create handler inside thread that has not called Looper.prepare()");
            if (Phone.Dialogs.Contains(this)) return;
            Phone.Dialogs.Add(this);
            Phone.Print($"dialog: {TitleText}: {Message?.Replace("\n", "\\n")}");
        }

        public void Dismiss() => Phone.Dialogs.Remove(this);

        /// <summary>
        /// Closes the dialog and runs the button's listener, if it has one.
        /// </summary>
        internal void Press(string label)
        {
            var button = Buttons.First(b => string.Equals(b.Label, label, StringComparison.OrdinalIgnoreCase));
            Dismiss();
            button.Handler?.Invoke(this, new DialogClickEventArgs(button.Which));
        }

        /// <summary>
        /// Builds an AlertDialog.
        /// </summary>
        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialog = new AlertDialog();

            public Builder(Context context) { dialog.Owner = context; }

            public Builder SetTitle(string title) { dialog.TitleText = title; return this; }

            public Builder SetIcon(int iconId) => this;

            public Builder SetMessage(string message) { dialog.Message = message; return this; }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(text, -1, handler);

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(text, -2, handler);

            Builder Button(string text, int which, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.Buttons.RemoveAll(b => b.Which == which);
                dialog.Buttons.Add((text, which, handler));
                return this;
            }

            public AlertDialog Create() => dialog;

            public AlertDialog Show()
            {
                dialog.Show();
                return dialog;
            }
        }
    }

    /// <summary>
    /// An intent for later (compile-only: nothing reaches notifications).
    /// </summary>
    public sealed class PendingIntent : Java.Lang.Object
    {
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent();
    }

    /// <summary>
    /// Flags of a pending intent.
    /// </summary>
    [Flags]
    public enum PendingIntentFlags { UpdateCurrent = 0x8000000 }

    /// <summary>
    /// A notification (compile-only).
    /// </summary>
    public class Notification : Java.Lang.Object
    {
        public NotificationDefaults Defaults { get; set; }
    }

    /// <summary>
    /// What a notification does by default.
    /// </summary>
    [Flags]
    public enum NotificationDefaults { All = -1, Sound = 1, Vibrate = 2, Lights = 4 }

    /// <summary>
    /// Posts notifications (compile-only: it shows nothing).
    /// </summary>
    public class NotificationManager : Java.Lang.Object
    {
        public void Notify(int id, Notification notification) { }
    }
}
