// Stand-in for the phone's side of Android: the main thread's message queue (Looper), the state of
// the one running app (Phone) and the app's packaged resources (Res, Resources).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.OS
{
    /// <summary>
    /// The UI thread's message queue. Its SynchronizationContext posts to it, and counts the async
    /// operations in flight, so the phone knows when the app is idle: nothing queued, nothing in flight.
    /// </summary>
    internal sealed class Looper
    {
        readonly object gate = new object();
        readonly Queue<Action> queue = new Queue<Action>();
        readonly UiContext context;
        int operations;
        Thread thread;

        public Looper() { context = new UiContext(this); }

        public bool IsCurrentThread => thread == Thread.CurrentThread;
        public bool IsOtherThread => thread != null && thread != Thread.CurrentThread;

        public void Post(Action action)
        {
            lock (gate) { queue.Enqueue(action); Monitor.PulseAll(gate); }
        }

        void Count(int delta)
        {
            lock (gate) { operations += delta; Monitor.PulseAll(gate); }
        }

        /// <summary>
        /// Runs the messages on the calling thread until the app is idle (true) or the time is up
        /// (false). An exception that a message throws goes to crash, and the loop goes on.
        /// </summary>
        public bool RunUntilIdle(TimeSpan timeout, Action<Exception> crash)
        {
            var end = DateTime.UtcNow + timeout;
            var old = SynchronizationContext.Current;
            var oldThread = thread;
            thread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                while (true)
                {
                    Action next;
                    lock (gate)
                    {
                        while (queue.Count == 0 && operations > 0)
                        {
                            var left = end - DateTime.UtcNow;
                            if (left <= TimeSpan.Zero) return false;
                            Monitor.Wait(gate, left);
                        }
                        if (queue.Count == 0) return true;
                        if (DateTime.UtcNow >= end) return false;
                        next = queue.Dequeue();
                    }
                    try { next(); }
                    catch (Exception e) { crash(e); }
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(old);
                thread = oldThread;
            }
        }

        /// <summary>
        /// Post enqueues; Send runs at once on the UI thread, or waits for the UI thread to run it.
        /// </summary>
        sealed class UiContext : SynchronizationContext
        {
            readonly Looper looper;

            public UiContext(Looper looper) { this.looper = looper; }

            public override void Post(SendOrPostCallback d, object state) => looper.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state)
            {
                if (looper.IsCurrentThread) { d(state); return; }
                Exception error = null;
                using var done = new ManualResetEventSlim();
                looper.Post(() => { try { d(state); } catch (Exception e) { error = e; } finally { done.Set(); } });
                done.Wait();
                if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            }

            public override void OperationStarted() => looper.Count(1);

            public override void OperationCompleted() => looper.Count(-1);

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}

namespace Android.App
{
    /// <summary>
    /// The one phone of this process: its looper, the app's data folder, the activity stack, the
    /// open dialogs and the phone's output. A new device replaces it all, and the app's old Context
    /// objects then act on the new phone, since every Context goes through here.
    /// </summary>
    internal static class Phone
    {
        static Action<string> output;

        public static Looper Looper { get; private set; } = new Looper();
        public static string DataDir { get; private set; } = Path.GetFullPath("data");
        public static List<Activity> Activities { get; private set; } = new List<Activity>();
        public static List<AlertDialog> Dialogs { get; private set; } = new List<AlertDialog>();
        public static Activity Current => Activities.LastOrDefault();
        public static bool Crashed { get; private set; }

        public static void Reset(Assembly app, string dataDir, Action<string> print)
        {
            Apk.Load(app);
            DataDir = Path.GetFullPath(dataDir);
            Directory.CreateDirectory(DataDir);
            Looper = new Looper();
            Activities = new List<Activity>();
            Dialogs = new List<AlertDialog>();
            output = print;
            Crashed = false;
        }

        public static void Print(string line) => output?.Invoke(line);

        public static void Crash(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Crashed = true;
            var methods = new StackTrace(e).GetFrames().Select(f => f.GetMethod()).Where(m => m?.DeclaringType != null).ToList();
            var at = methods.FirstOrDefault(m => m.DeclaringType.Assembly != typeof(Phone).Assembly) ?? methods.FirstOrDefault();
            Print($"crash: {e.GetType().FullName}: {e.Message}" + (at == null ? "" : $" (at {Where(at)})"));
        }

        /// <summary>
        /// "Type.Method" of a frame, async state machines and lambdas named by the method that holds them.
        /// </summary>
        static string Where(MethodBase method)
        {
            var type = method.DeclaringType;
            var name = method.Name;
            while (type.Name.StartsWith("<") && type.DeclaringType != null)
            {
                if (!type.Name.StartsWith("<>")) name = type.Name;
                type = type.DeclaringType;
            }
            var inner = Regex.Match(name, "^<+([^<>]+)>");
            return type.Name + "." + (inner.Success ? inner.Groups[1].Value : name);
        }

        /// <summary>
        /// An intent to one of the app's activities starts it (on the looper); any other leaves the app.
        /// </summary>
        public static void StartActivity(Intent intent)
        {
            var type = intent.Component;
            if (type == null)
            {
                var parts = new[] { intent.Action, intent.Type, intent.Data?.ToString() };
                Print("intent: " + string.Join(" ", parts.Where(p => !string.IsNullOrEmpty(p))));
                return;
            }
            Looper.Post(() =>
            {
                var activity = (Activity)Activator.CreateInstance(type);
                Activities.Add(activity);
                Print($"activity: {type.Name} started");
                activity.Create();
            });
        }

        public static void Finish(Activity activity)
        {
            if (!Activities.Remove(activity)) return;
            Dialogs.RemoveAll(d => d.Owner == activity);
            Print($"activity: {activity.GetType().Name} finished");
        }
    }
}

namespace Android.Content.Res
{
    /// <summary>
    /// The app's resources.
    /// </summary>
    public class Resources : Java.Lang.Object
    {
        public string GetString(int id) => Apk.String(id);
    }

    /// <summary>
    /// The app package (its apk) as the stand-in reads it: ids from its Resource class (named by its
    /// ResourceDesignerAttribute), XML files from its manifest resources ("layout/x.xml").
    /// </summary>
    internal static class Apk
    {
        const string Tools = "http://schemas.android.com/tools";
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        static readonly Dictionary<string, int> loose = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        static Dictionary<string, string> strings;
        static Type[] views;

        public static Assembly App { get; private set; }
        public static string Package { get; private set; }

        public static void Load(Assembly app)
        {
            if (app == App) return;
            App = app;
            ids.Clear(); loose.Clear(); names.Clear();
            var designer = app.GetCustomAttribute<ResourceDesignerAttribute>()
                ?? throw new InvalidOperationException($"{app.GetName().Name} has no ResourceDesignerAttribute");
            foreach (var kind in app.GetType(designer.FullName, true).GetNestedTypes())
                foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral && f.FieldType == typeof(int)))
                {
                    var key = kind.Name.ToLowerInvariant() + "/" + f.Name;
                    var value = (int)f.GetRawConstantValue();
                    ids[key] = value;
                    loose.TryAdd(key, value);
                    names[value] = key;
                }
            strings = Xml("values/strings.xml").Root.Elements("string")
                .GroupBy(e => (string)e.Attribute("name")).ToDictionary(g => g.Key, g => Unescape(g.First().Value));
            Package = (string)Xml("AndroidManifest.xml").Root.Attribute("package");
            views = typeof(Apk).Assembly.GetTypes().Concat(app.GetTypes())
                .Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract).ToArray();
        }

        static string Unescape(string s) => s.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"");

        /// <summary>
        /// The id of a reference such as "@+id/x", "@string/y" or "@layout/z" (0 for Android's own).
        /// </summary>
        public static int Id(string reference)
        {
            var key = reference.TrimStart('@', '+');
            if (key.StartsWith("android:")) return 0;
            if (ids.TryGetValue(key, out var id) || loose.TryGetValue(key, out id)) return id;
            throw new InvalidOperationException($"No resource {reference} in the app's Resource class");
        }

        /// <summary>
        /// "kind/name" of a resource id, e.g. "id/txtObs"; null when the id is not the app's.
        /// </summary>
        public static string Name(int id) => names.TryGetValue(id, out var name) ? name : null;

        public static XDocument Xml(int id) => Xml((Name(id) ?? $"0x{id:x8}") + ".xml");

        public static XDocument Xml(string path)
        {
            var name = App.GetManifestResourceNames()
                .FirstOrDefault(n => string.Equals(n.Replace('\\', '/'), path, StringComparison.OrdinalIgnoreCase))
                ?? throw new InvalidOperationException($"The app has no resource {path}");
            using var stream = App.GetManifestResourceStream(name);
            return XDocument.Load(stream);
        }

        /// <summary>
        /// An attribute by its local name, whatever its namespace (android:, app: or none), tools: aside.
        /// </summary>
        public static string Attr(XElement e, string name) =>
            e.Attributes().FirstOrDefault(a => a.Name.LocalName == name && a.Name.NamespaceName != Tools)?.Value;

        public static string String(int id)
        {
            var name = Name(id);
            if (name == null || !name.StartsWith("string/")) throw new InvalidOperationException($"No string resource 0x{id:x8}");
            return strings.TryGetValue(name.Substring(7), out var s) ? s : throw new InvalidOperationException($"values/strings.xml has no {name}");
        }

        /// <summary>
        /// An attribute's text, "@string/x" resolved.
        /// </summary>
        public static string Text(string value) => value != null && value.StartsWith("@string/") ? String(Id(value)) : value;

        /// <summary>
        /// The view type of a layout tag: same full name ignoring case (android.support.v7.widget.CardView),
        /// else the longest view name that ends it (LinearLayout, TextInputEditText), else a plain view.
        /// </summary>
        public static Type ViewType(string tag, bool group) =>
            views.FirstOrDefault(t => string.Equals(t.FullName, tag, StringComparison.OrdinalIgnoreCase))
            ?? views.Where(t => tag.EndsWith(t.Name, StringComparison.OrdinalIgnoreCase)).OrderByDescending(t => t.Name.Length).FirstOrDefault()
            ?? (group ? typeof(ViewGroup) : typeof(View));

        /// <summary>
        /// The app's class of a Java name, e.g. "quavarexdroid.telas.FragOpcoesTela".
        /// </summary>
        public static Type AppType(string javaName) =>
            App.GetTypes().FirstOrDefault(t => string.Equals(t.FullName, javaName, StringComparison.OrdinalIgnoreCase))
            ?? throw new InvalidOperationException($"The app has no class {javaName}");
    }
}
