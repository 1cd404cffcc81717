// Stands in for the phone and its user (the device API): starts the app, runs its UI thread until idle, prints the
// screen, finds targets on it and acts on them. Used by the device program and the tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;

namespace Android.Device
{
    public static class Phone
    {
        public static TextWriter Out { get; set; } = Console.Out;
        // Toasts, external intents and errors, as printed.
        public static List<string> Log { get; } = new List<string>();
        internal static readonly TimeSpan IdleCap = TimeSpan.FromSeconds(30);
        // Verbs other parts of the stand-in add to Command (e.g. "marker"): they get the rest of the line.
        internal static readonly Dictionary<string, Action<string>> Commands = new Dictionary<string, Action<string>>();

        internal static UiThread Ui { get; private set; }
        internal static readonly List<Activity> Stack = new List<Activity>();
        internal static bool InBackground;
        public static Assembly App { get; private set; }
        public static Activity TopActivity => Stack.LastOrDefault();
        internal static Context CurrentContext => (Context)TopActivity ?? Application.Context;

        // Starts the app of the assembly on a fresh phone (same data folder, a new process with no Forms application yet):
        // launches its MainLauncher activity, or the activity named, with the extras given (as a tapped notification hands
        // its data on: strings).
        public static void Start(Assembly app, string activity = null, IDictionary<string, string> extras = null)
        {
            Stop();
            App = app;
            AppResources.Load(app);
            Ui = new UiThread();
            Application.Context = new Application();
            Xamarin.Forms.Application.Current = null;
            var launcher = app.GetTypes().FirstOrDefault(t => activity == null ? t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true : t.Name == activity)
                ?? throw new InvalidOperationException((activity ?? "no [Activity(MainLauncher = true)]") + " in " + app.GetName().Name);
            var intent = new Intent(Application.Context, launcher);
            foreach (var e in extras ?? new Dictionary<string, string>()) intent.PutExtra(e.Key, e.Value);
            Run(() => Application.Context.StartActivity(intent));
        }

        // "notification [Activity] key=value ...": the user taps a notification; the app starts afresh with its data.
        static void Notification(string rest)
        {
            var words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var activity = words.Length > 0 && !words[0].Contains('=') ? words[0] : null;
            var extras = words.Skip(activity == null ? 0 : 1).Select(w => w.Split('=', 2))
                .ToDictionary(kv => kv[0], kv => kv.Length > 1 ? kv[1] : throw new ArgumentException("expected key=value: " + kv[0]));
            Start(App ?? throw new InvalidOperationException("the phone is not started"), activity, extras);
        }

        public static void Stop()
        {
            Ui?.Stop();
            Ui = null;
            Stack.Clear();
            InBackground = false;
        }

        // Runs the action on the UI thread (an error in it is printed), then waits until the phone is idle.
        public static void Run(Action action)
        {
            (Ui ?? throw new InvalidOperationException("the phone is not started")).Post(action);
            RunUntilIdle();
        }

        // Waits until nothing is queued and no async void handler runs (at most IdleCap); false when the cap ran out.
        public static bool RunUntilIdle() => Ui.WaitIdle(IdleCap);

        internal static void Print(string line)
        {
            lock (Log) Log.Add(line);
            Out?.WriteLine(line);
        }

        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            Print("error: " + string.Join(Environment.NewLine, e.ToString().Split('\n').Take(8).Select(l => l.TrimEnd())));
        }

        // The top activity's visible views, one a line.
        public static string Screen()
        {
            string text = null;
            Ui.Invoke(() => text = string.Join(Environment.NewLine, Snapshot().Select(n => n.ToString())), IdleCap);
            return text;
        }

        internal static List<Node> Snapshot()
        {
            var top = TopActivity;
            var nodes = new List<Node>();
            if (top == null || InBackground)
            {
                nodes.Add(new Node { Type = top == null ? "(no activity)" : "(home screen)" });
                return nodes;
            }
            nodes.Add(new Node { Type = top.GetType().Name });
            top.Decor.Snapshot(nodes, 1);
            return nodes;
        }

        static Node Find(List<Node> nodes, string target)
        {
            target = target.Trim();
            if (target.Length > 1 && target[0] == '"' && target[target.Length - 1] == '"')
            {
                var text = target.Substring(1, target.Length - 2);
                return nodes.FirstOrDefault(n => n.Text == text) ?? nodes.FirstOrDefault(n => n.Text != null && n.Text.Contains(text))
                    ?? throw new ArgumentException($"no visible text \"{text}\"");
            }
            return nodes.FirstOrDefault(n => n.Id == target || n.Name == target) ?? throw new ArgumentException($"no visible {target}");
        }

        static void Act(string target, Func<Node, Action> pick, string what)
        {
            Action action = null;
            Ui.Invoke(() =>
            {
                var node = Find(Snapshot(), target);
                action = pick(node) ?? throw new ArgumentException($"{target} cannot {what}");
            }, IdleCap);
            Run(action);
        }

        public static void Tap(string target) => Act(target, n => n.Tap, "be tapped");
        public static void LongTap(string target) => Act(target, n => n.LongTap, "be long-tapped");
        public static void Type(string target, string text) => Act(target, n => n.Enter == null ? null : () => n.Enter(text), "take text");
        public static void Select(string target, int index) => Act(target, n => n.Select == null ? null : () => n.Select(index), "select an item");
        public static void Item(string target, int index) => Act(target, n => n.Item == null ? null : () => n.Item(index), "tap an item");
        public static void Page(string target, int index) => Act(target, n => n.Page == null ? null : () => n.Page(index), "show a page");

        public static void Back() => Run(() =>
        {
            if (TopActivity != null && !InBackground) TopActivity.OnBackPressed();
        });

        // Runs one command line of the device program (screen, tap T, longtap T, type T [TEXT], select T N, item T N,
        // page T N, back, notification, or a verb of Commands); returns the screen for "screen", else null.
        public static string Command(string line)
        {
            line = line.Trim();
            var space = line.IndexOf(' ');
            var verb = space < 0 ? line : line.Substring(0, space);
            var rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            switch (verb)
            {
                case "": return null;
                case "screen": return Screen();
                case "back": Back(); return null;
                case "tap": Tap(rest); return null;
                case "longtap": LongTap(rest); return null;
                case "notification": Notification(rest); return null;
            }
            if (Commands.TryGetValue(verb, out var extra))
            {
                extra(rest);
                return null;
            }
            var (target, arg) = Split(rest, verb == "type");
            switch (verb)
            {
                case "type": Type(target, arg); break;
                case "select": Select(target, int.Parse(arg)); break;
                case "item": Item(target, int.Parse(arg)); break;
                case "page": Page(target, int.Parse(arg)); break;
                default: throw new ArgumentException("unknown command " + verb);
            }
            return null;
        }

        // The target and the rest; "type T" with no text empties the field.
        static (string, string) Split(string rest, bool optional = false)
        {
            var end = rest.StartsWith("\"") ? rest.IndexOf('"', 1) + 1 : rest.IndexOf(' ');
            if (end <= 0 && optional) return (rest, "");
            if (end <= 0) throw new ArgumentException("missing argument");
            return (rest.Substring(0, end), rest.Substring(end).Trim());
        }
    }

    // One line of the printed screen, with what can be done to it.
    public sealed class Node
    {
        public int Depth;
        public string Type, Id, Name, Text, Detail;
        public Action Tap, LongTap;
        public Action<string> Enter;
        public Action<int> Select, Item, Page;

        // Puts a mark (an item's [index]) before the detail of the line at `at`, when a line was added there.
        internal static void Mark(List<Node> nodes, int at, string mark)
        {
            if (at < nodes.Count) nodes[at].Detail = (mark + " " + nodes[at].Detail).TrimEnd();
        }

        public override string ToString()
            => new string(' ', Depth * 2) + Type + (Id != null ? " #" + Id : "") + (Name != null ? " x:" + Name : "")
               + (Text != null ? " \"" + Text.Replace("\n", "\\n") + "\"" : "") + (Detail != null ? " " + Detail : "");
    }
}
