// Stand-in for the phone: it starts the app's launcher activity, carries out the user's commands
// on the app's views, runs the UI loop until the app is idle and tells what happened.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Support.Design.Widget;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace AndroidDevice
{
    /// <summary>
    /// The phone, driven in-process. One per process: a new Device replaces the last one (its
    /// looper, data folder, activities and output). Start and Run pump the UI loop on the calling
    /// thread until the app is idle (Timeout at most) and return what was printed meanwhile.
    /// </summary>
    public class Device
    {
        readonly StringBuilder output = new StringBuilder();
        readonly Assembly app;

        /// <summary>
        /// dataDir: the app's private folder (preferences, cache), kept between starts.
        /// </summary>
        public Device(string dataDir)
        {
            app = Assembly.Load("QuavaRexDroid");
            Phone.Reset(app, dataDir, line => { lock (output) output.AppendLine(line); });
        }

        public static TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(30);

        /// <summary>
        /// An exception was thrown on the UI thread.
        /// </summary>
        public bool Crashed => Phone.Crashed;

        /// <summary>
        /// The app still has an activity.
        /// </summary>
        public bool Running => Phone.Activities.Count > 0;

        /// <summary>
        /// Starts the activity marked MainLauncher.
        /// </summary>
        public string Start()
        {
            var launcher = app.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                ?? throw new InvalidOperationException("The app has no activity with MainLauncher = true");
            Phone.StartActivity(new Intent(null, launcher));
            return Pump();
        }

        /// <summary>
        /// Carries out one command: screen, type ID TEXT, tap ID, row ID N, menu ID, search [TEXT],
        /// refresh ID, back, button LABEL (quit does nothing here).
        /// </summary>
        public string Run(string commandLine)
        {
            Phone.Looper.Post(() =>
            {
                try { Execute(commandLine.Trim()); }
                catch (CommandError e) { Phone.Print("error: " + e.Message); }
            });
            return Pump();
        }

        /// <summary>
        /// The activity on top, for a caller that opens one of the app's screens itself.
        /// </summary>
        public Activity Activity => Phone.Current;

        /// <summary>
        /// Runs the caller's code on the UI thread, then runs until idle, as Run does.
        /// </summary>
        public string Run(Action action)
        {
            Phone.Looper.Post(action);
            return Pump();
        }

        string Pump()
        {
            if (!Phone.Looper.RunUntilIdle(Timeout, Phone.Crash))
                Phone.Print($"error: the app is still busy after {Timeout.TotalSeconds:0} s");
            lock (output)
            {
                var text = output.ToString();
                output.Clear();
                return text;
            }
        }

        static (string, string) Split(string text)
        {
            var space = text.IndexOf(' ');
            return space < 0 ? (text, "") : (text.Substring(0, space), text.Substring(space + 1).Trim());
        }

        static string Unquote(string text) => text.Length >= 2 && text[0] == '"' && text[^1] == '"' ? text[1..^1] : text;

        static string Quote(string text) => "\"" + (text ?? "").Replace("\n", "\\n") + "\"";

        static string IdName(int id) => Apk.Name(id) is string name && name.StartsWith("id/") ? name.Substring(3) : null;

        void Execute(string line)
        {
            var (command, rest) = Split(line);
            if (command == "" || command == "quit") return;
            var activity = Phone.Current ?? throw new CommandError("the app is not running");
            var dialog = Phone.Dialogs.LastOrDefault();
            switch (command)
            {
                case "screen":
                    Screen(activity);
                    return;
                case "back":
                    if (dialog != null) dialog.Dismiss(); else activity.OnBackPressed();
                    return;
                case "button":
                    if (dialog == null) throw new CommandError("no dialog is open");
                    if (!dialog.Buttons.Any(b => string.Equals(b.Label, Unquote(rest), StringComparison.OrdinalIgnoreCase)))
                        throw new CommandError($"the dialog has no button {rest}");
                    dialog.Press(Unquote(rest));
                    return;
            }
            if (dialog != null) throw new CommandError($"a dialog is open: {Quote(dialog.Message)}");
            var (id, arg) = Split(rest);
            switch (command)
            {
                case "type":
                    Find<EditText>(activity, id).Text = Unquote(arg);
                    break;
                case "tap":
                    var view = Find<View>(activity, id);
                    if (!view.Enabled) throw new CommandError($"{id} is disabled");
                    view.PerformClick();
                    break;
                case "row":
                    var list = Find<RecyclerView>(activity, id);
                    if (!int.TryParse(arg, out var n) || n < 0 || n >= list.ChildCount)
                        throw new CommandError($"{id} has no row {arg} (rows 0 to {list.ChildCount - 1})");
                    list.GetChildAt(n).PerformClick();
                    break;
                case "menu":
                    Menu(activity, id);
                    break;
                case "search":
                    var search = activity.OptionsMenu?.Items.Select(i => i.ActionView).OfType<SearchView>().FirstOrDefault()
                        ?? activity.Content.Find(v => v is SearchView, true) as SearchView
                        ?? throw new CommandError("no search field");
                    search.Type(Unquote(rest));
                    break;
                case "refresh":
                    Find<SwipeRefreshLayout>(activity, id).Pull();
                    break;
                default:
                    throw new CommandError($"unknown command {command}");
            }
        }

        static int IdOf(string name)
        {
            try { return Apk.Id("@id/" + name); }
            catch (InvalidOperationException) { throw new CommandError($"unknown id {name}"); }
        }

        static T Find<T>(Activity activity, string name) where T : View
        {
            var id = IdOf(name);
            var view = activity.Content.Find(v => v.Id == id, true) ?? throw new CommandError($"no visible view {name}");
            return view as T ?? throw new CommandError($"{name} is {view.GetType().Name}, not {typeof(T).Name}");
        }

        static void Menu(Activity activity, string name)
        {
            var id = IdOf(name);
            if (activity.Content.Find(v => v is BottomNavigationView b && b.Items.FindItem(id) != null, true) is BottomNavigationView nav)
                nav.SelectedItemId = id;
            else
                activity.OnOptionsItemSelected(activity.OptionsMenu?.FindItem(id) ?? throw new CommandError($"no menu item {name}"));
        }

        void Screen(Activity activity)
        {
            Phone.Print("title: " + activity.Title);
            foreach (var item in activity.OptionsMenu?.Items ?? Enumerable.Empty<Android.Views.Menu.Item>())
                Phone.Print($"menu: {IdName(item.ItemId) ?? "-"} {Quote(item.Title)}" + (item.ActionView is SearchView s ? $" SearchView {Quote(s.Query)}" : ""));
            foreach (var view in activity.Content.Children) Dump(view, "");
            foreach (var dialog in Phone.Dialogs)
                Phone.Print($"dialog: {dialog.TitleText}: {dialog.Message?.Replace("\n", "\\n")} " + string.Join(" ", dialog.Buttons.Select(b => $"[{b.Label}]")));
        }

        /// <summary>
        /// One line per visible view, "ID Type "text"", indented two spaces per level.
        /// </summary>
        static void Dump(View view, string indent)
        {
            if (view.Visibility != ViewStates.Visible) return;
            var line = new StringBuilder($"{indent}{IdName(view.Id) ?? "-"} {view.GetType().Name}");
            if (view is TextView text) line.Append(" " + Quote(text.Password ? new string('•', text.Text.Length) : text.Text) + (text.Error == null ? "" : " error=" + Quote(text.Error)));
            if (view is Toolbar bar && bar.Title != null) line.Append(" " + Quote(bar.Title));
            if (view.Background is Android.Graphics.Color color && color.Argb != Android.Graphics.Color.White.Argb) line.Append(" background=" + color);
            if (!view.Enabled) line.Append(" disabled");
            Phone.Print(line.ToString());
            if (view is BottomNavigationView nav)
                foreach (var item in nav.Items.Items)
                    Phone.Print($"{indent}  {(item.ItemId == nav.SelectedItemId ? "* " : "")}{IdName(item.ItemId)} {Quote(item.Title)}");
            for (int i = 0; i < view.Children.Count; i++)
            {
                if (view is RecyclerView)
                {
                    Phone.Print($"{indent}  [{i}]");
                    Dump(view.Children[i], indent + "    ");
                }
                else Dump(view.Children[i], indent + "  ");
            }
        }

        /// <summary>
        /// A command that cannot be carried out; the phone reports it and goes on.
        /// </summary>
        sealed class CommandError : Exception
        {
            public CommandError(string message) : base(message) { }
        }
    }
}
