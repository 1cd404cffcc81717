// Stands in for Mono.Android's LayoutInflater: builds views from the layout XML embedded in the app assembly.
// Elements: Android.Widget/Views/Webkit short names, or full (Java or C#) class names; <fragment android:name>,
// <include layout>, <merge>. Attributes read: android:id, text, hint, visibility, orientation.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Device;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        static readonly ConcurrentDictionary<string, Type> types = new ConcurrentDictionary<string, Type>();

        public LayoutInflater(Context context) => Context = context;

        public Context Context { get; }
        // The manager that <fragment> elements join (a fragment's child manager, else the activity's).
        internal Support.V4.App.FragmentManager Fragments;

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var xml = AppResources.Layout(resource);
            if (xml.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot) throw new InvalidOperationException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                AddChildren(xml, root);
                return root;
            }
            var view = Create(xml, root);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        View Create(XElement e, ViewGroup parent)
        {
            var name = e.Name.LocalName;
            if (name == "include")
            {
                var layout = (string)e.Attribute("layout");
                var included = Inflate(AppResources.ValueOf("Layout", layout.Substring(layout.IndexOf('/') + 1)), null, false);
                Apply(e, included);
                return included;
            }
            if (name == "fragment") return CreateFragment(e, parent);
            if (name == "view") name = (string)e.Attribute("class");
            var type = FindType(name) ?? throw new InvalidOperationException($"Binary XML: Error inflating class {name}");
            var attrs = new Attributes(e);
            var ctor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
            var view = (View)(ctor != null ? ctor.Invoke(new object[] { Context, attrs })
                : Activator.CreateInstance(type, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { Context }, null));
            Apply(e, view);
            if (view is ViewGroup group) AddChildren(e, group);
            return view;
        }

        void AddChildren(XElement e, ViewGroup group)
        {
            foreach (var c in e.Elements().Where(c => c.Name.LocalName != "requestFocus"))
                group.AddView(Create(c, group));
        }

        static void Apply(XElement e, View view)
        {
            if (Id(e) is int id) view.Id = id;
            switch ((string)e.Attribute(android + "visibility"))
            {
                case "gone": view.Visibility = Views.ViewStates.Gone; break;
                case "invisible": view.Visibility = Views.ViewStates.Invisible; break;
            }
            if ((string)e.Attribute(android + "text") is string text && view is TextView tv) tv.Text = text;
            if ((string)e.Attribute(android + "hint") is string hint)
            {
                if (view is TextView th) th.Hint = hint;
                else if (view is Support.Design.Widget.TextInputLayout til) til.Hint = hint;
                else if (view is SearchView sv) sv.SetQueryHint(hint);
            }
            if ((string)e.Attribute(android + "orientation") is string o && view is LinearLayout ll)
                ll.Orientation = o == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
        }

        static int? Id(XElement e)
        {
            var id = (string)e.Attribute(android + "id");
            return id == null ? null : AppResources.ValueOf("Id", id.Substring(id.IndexOf('/') + 1));
        }

        View CreateFragment(XElement e, ViewGroup parent)
        {
            var name = (string)e.Attribute(android + "name") ?? (string)e.Attribute("class");
            var type = FindType(name) ?? throw new InvalidOperationException($"Binary XML: Error inflating class fragment {name}");
            var fragment = (Support.V4.App.Fragment)Activator.CreateInstance(type, true);
            var manager = Fragments ?? (Context as Support.V4.App.FragmentActivity)?.SupportFragmentManager
                ?? throw new InvalidOperationException("<fragment> needs a FragmentActivity");
            var view = manager.AddFromLayout(fragment, Id(e) ?? 0, (string)e.Attribute(android + "tag"), this, parent);
            if (Id(e) is int id) view.Id = id;
            return view;
        }

        // android short names, Java names (capitalised into the C# namespaces) and C# names, and [Register] Java names.
        internal static Type FindType(string name) => types.GetOrAdd(name, n =>
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies().Concat(Phone.App?.GetReferencedAssemblies().Select(Assembly.Load) ?? Enumerable.Empty<Assembly>()).Distinct().ToList();
            var candidates = n.Contains('.')
                ? new[] { n, string.Join(".", n.Split('.').Select(p => char.ToUpperInvariant(p[0]) + p.Substring(1))) }
                : new[] { "Android.Widget." + n, "Android.Views." + n, "Android.Webkit." + n };
            foreach (var c in candidates)
                foreach (var a in assemblies)
                    if (a.GetType(c) is Type t) return t;
            var java = n.Replace('.', '/');
            return assemblies.Where(a => !a.IsDynamic).SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException x) { return x.Types.Where(t => t != null); } })
                .FirstOrDefault(t => t.GetCustomAttribute<RegisterAttribute>(false)?.Name == java);
        });

        sealed class Attributes : Java.Lang.Object, IAttributeSet
        {
            readonly XElement e;
            public Attributes(XElement e) => this.e = e;
            public string GetAttributeValue(string namespaceUri, string name) => (string)e.Attribute(XName.Get(name, namespaceUri ?? ""));
        }
    }
}
