// Stands in for Mono.Android's LayoutInflater: builds views from the layout XML embedded in the app assembly.
// Elements: Android.Widget/Webkit short names, or full (Java or C#) class names. Attributes read: android:id, text, visibility.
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

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Create(AppResources.Layout(resource));
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        // A view class is made with (Context, IAttributeSet) where it has that constructor, else with (Context);
        // the attribute set is null: nothing reads it.
        View Create(XElement e)
        {
            var name = e.Name.LocalName;
            var type = FindType(name) ?? throw new InvalidOperationException($"Binary XML: Error inflating class {name}");
            var ctor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
            var view = (View)(ctor != null ? ctor.Invoke(new object[] { Context, null })
                : Activator.CreateInstance(type, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { Context }, null));
            if ((string)e.Attribute(android + "id") is string id) view.Id = AppResources.ValueOf("Id", id.Substring(id.IndexOf('/') + 1));
            if ((string)e.Attribute(android + "visibility") == "gone") view.Visibility = ViewStates.Gone;
            if ((string)e.Attribute(android + "text") is string text && view is TextView tv) tv.Text = text;
            if (view is ViewGroup group)
                foreach (var c in e.Elements()) group.AddView(Create(c));
            return view;
        }

        // android short names, Java names (capitalised into the C# namespaces) and C# names, and [Register] Java names.
        internal static Type FindType(string name) => types.GetOrAdd(name, n =>
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies().Concat(Phone.App?.GetReferencedAssemblies().Select(Assembly.Load) ?? Enumerable.Empty<Assembly>()).Distinct().ToList();
            var candidates = n.Contains('.')
                ? new[] { n, string.Join(".", n.Split('.').Select(p => char.ToUpperInvariant(p[0]) + p.Substring(1))) }
                : new[] { "Android.Widget." + n, "Android.Webkit." + n };
            foreach (var c in candidates)
                foreach (var a in assemblies)
                    if (a.GetType(c) is Type t) return t;
            var java = n.Replace('.', '/');
            return assemblies.Where(a => !a.IsDynamic).SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException x) { return x.Types.Where(t => t != null); } })
                .FirstOrDefault(t => t.GetCustomAttribute<RegisterAttribute>(false)?.Name == java);
        });
    }
}
