// Stands in for Android's compiled app resources: the Resource.<Kind> constants of the app assembly (by reflection)
// and the layout XML embedded in it (Resources/layout/<name>.xml).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content.Res;

namespace Android.Device
{
    public static class AppResources
    {
        static Assembly app;
        static readonly Dictionary<string, Dictionary<string, int>> byName = new Dictionary<string, Dictionary<string, int>>();
        static readonly Dictionary<string, Dictionary<int, string>> byValue = new Dictionary<string, Dictionary<int, string>>();
        static readonly Dictionary<string, XElement> layouts = new Dictionary<string, XElement>();
        static int nextId = 0x7f0f8000;

        internal static void Load(Assembly assembly)
        {
            app = assembly;
            byName.Clear();
            byValue.Clear();
            layouts.Clear();
            foreach (var res in assembly.GetTypes().Where(t => t.Name == "Resource" && !t.IsNested))
                foreach (var kind in res.GetNestedTypes())
                    foreach (var f in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    {
                        var value = (int)f.GetValue(null);
                        Names(kind.Name)[f.Name] = value;
                        Values(kind.Name).TryAdd(value, f.Name);
                    }
        }

        static Dictionary<string, int> Names(string kind) => byName.TryGetValue(kind, out var d) ? d : byName[kind] = new Dictionary<string, int>();
        static Dictionary<int, string> Values(string kind) => byValue.TryGetValue(kind, out var d) ? d : byValue[kind] = new Dictionary<int, string>();

        // The name of a constant of Resource.<kind> (Id, Layout, Drawable...), or null.
        public static string NameOf(string kind, int value) => value != 0 && Values(kind).TryGetValue(value, out var n) ? n : null;

        // How the screen names a drawable: its Resource.Drawable name, else its number.
        internal static string Drawable(int id) => NameOf("Drawable", id) ?? "drawable 0x" + id.ToString("x");

        // The value of Resource.<kind>.<name>; an id named only in a layout gets a new value.
        public static int ValueOf(string kind, string name)
        {
            var names = Names(kind);
            if (names.TryGetValue(name, out var v)) return v;
            if (kind != "Id") throw new Resources.NotFoundException($"no resource {kind}.{name}");
            v = nextId++;
            names[name] = v;
            Values(kind)[v] = name;
            return v;
        }

        internal static XElement Layout(int id)
        {
            var name = NameOf("Layout", id) ?? throw new Resources.NotFoundException($"no layout with id 0x{id:x}");
            if (layouts.TryGetValue(name, out var x)) return x;
            using var s = app.GetManifestResourceStream("layout/" + name + ".xml")
                ?? throw new Resources.NotFoundException($"layout {name}.xml is not embedded in {app.GetName().Name}");
            return layouts[name] = XDocument.Load(s).Root;
        }
    }
}
