// Stand-in for Xamarin.Forms.Xaml: loads a page's embedded XAML into its element tree (types by xmlns, properties, bindings, templates, names, events).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    /// <summary>
    /// Only Compile is declared here; Xamarin.Forms also defines Skip (1) beside Compile (2).
    /// </summary>
    public enum XamlCompilationOptions { Compile = 2 }

    // The pages ask for compiled XAML; here every page's XAML is loaded at run time.
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        /// <summary>
        /// The option is dropped here, whereas Xamarin.Forms keeps it in a XamlCompilationOptions
        /// property.
        /// </summary>
        public XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions)
        {
        }
    }

    public static class Extensions
    {
        /// <summary>
        /// Errors surface here as InvalidOperationException or reflection exceptions without line
        /// info, where Xamarin.Forms throws XamlParseException.
        /// </summary>
        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            XamlLoader.Load(view, XamlLoader.FindXaml(callingType));
            return view;
        }
    }

    static class XamlLoader
    {
        const string FormsNs = "http://xamarin.com/schemas/2014/forms";
        const string XNs = "http://schemas.microsoft.com/winfx/2009/xaml";
        static readonly XNamespace X = XNs;

        // The embedded .xaml of the calling assembly whose x:Class names the type.
        internal static XElement FindXaml(Type type)
        {
            var assembly = type.Assembly;
            foreach (var name in assembly.GetManifestResourceNames().Where(n => n.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase)))
                using (var stream = assembly.GetManifestResourceStream(name))
                {
                    var root = XDocument.Load(stream).Root;
                    if ((string)root.Attribute(X + "Class") == type.FullName)
                        return root;
                }
            throw new InvalidOperationException("No embedded XAML for " + type.FullName);
        }

        internal static void Load(object view, XElement root)
        {
            var scope = new Dictionary<string, object>();
            Fill(view, root, view, scope);
            if (view is Element element)
                element.NameScope = scope;
        }

        static object Create(XElement node, object root, Dictionary<string, object> scope)
        {
            var type = ResolveType(node.Name);
            if (type == typeof(DataTemplate))
            {
                var content = node.Elements().First();
                return new DataTemplate(() => Create(content, root, new Dictionary<string, object>()));
            }
            var instance = Activator.CreateInstance(type);
            Fill(instance, node, root, scope);
            return instance;
        }

        static void Fill(object target, XElement node, object root, Dictionary<string, object> scope)
        {
            foreach (var attribute in node.Attributes())
                SetAttribute(target, attribute, node, root, scope);
            var contentName = target.GetType().GetCustomAttribute<ContentPropertyAttribute>(true)?.Name;
            foreach (var child in node.Elements())
            {
                var dot = child.Name.LocalName.IndexOf('.');
                if (dot > 0)
                {
                    var property = FindProperty(target.GetType(), child.Name.LocalName.Substring(dot + 1));
                    foreach (var item in child.Elements())
                        Assign(target, property, Create(item, root, scope));
                }
                else
                    Assign(target, FindProperty(target.GetType(), contentName), Create(child, root, scope));
            }
        }

        // A collection property gets the value added; any other property is set (the last value wins).
        static void Assign(object target, PropertyInfo property, object value)
        {
            if (!property.PropertyType.IsInstanceOfType(value) && property.GetValue(target) is IList list)
                list.Add(value);
            else
                property.SetValue(target, value);
        }

        static void SetAttribute(object target, XAttribute attribute, XElement node, object root, Dictionary<string, object> scope)
        {
            if (attribute.IsNamespaceDeclaration || attribute.Name == X + "Class")
                return;
            if (attribute.Name == X + "Name")
            {
                // A repeated x:Name overwrites the earlier entry in this stub, while the
                // Xamarin.Forms name scope throws for a duplicate name.
                scope[attribute.Value] = target;
                if (target is Element named && named.StyleId == null)
                    named.StyleId = attribute.Value;
                return;
            }
            var name = attribute.Name.LocalName;
            var dot = name.IndexOf('.');
            if (dot > 0)
            {
                // Grid.Row...; the iOS page settings (ios:Page.UseSafeArea) do not apply here.
                if (attribute.Name.NamespaceName != "")
                    return;
                var owner = ResolveType(XName.Get(name.Substring(0, dot), FormsNs));
                var setter = owner.GetMethod("Set" + name.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static);
                setter.Invoke(null, new[] { target, Convert(attribute.Value, setter.GetParameters()[1].ParameterType) });
                return;
            }
            var property = FindProperty(target.GetType(), name, false);
            if (property == null)
            {
                var eventInfo = target.GetType().GetEvent(name);
                var handler = root.GetType().GetMethod(attribute.Value, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                eventInfo.AddEventHandler(target, Delegate.CreateDelegate(eventInfo.EventHandlerType, root, handler));
                return;
            }
            var value = attribute.Value.Trim();
            if (value.StartsWith("{Binding", StringComparison.Ordinal))
            {
                // Everything after {Binding is taken as the path, so options such as Mode or
                // Converter, which Xamarin.Forms parses, end up inside the path here.
                var path = value.Substring(8).TrimEnd('}').Trim();
                var bindable = (Element)target;
                bindable.Bindings.Add(new KeyValuePair<PropertyInfo, string>(property, path));
                bindable.ApplyBinding(property, path);
                return;
            }
            if (value.StartsWith("{x:Static ", StringComparison.Ordinal))
            {
                var member = value.Substring(10).TrimEnd('}').Trim();
                var lastDot = member.LastIndexOf('.');
                var colon = member.IndexOf(':');
                var owner = ResolveType(XName.Get(member.Substring(colon + 1, lastDot - colon - 1), node.GetNamespaceOfPrefix(member.Substring(0, colon)).NamespaceName));
                property.SetValue(target, Convert(owner.GetProperty(member.Substring(lastDot + 1)).GetValue(null), property.PropertyType));
                return;
            }
            // Other markup extensions, such as StaticResource or DynamicResource, reach Convert as
            // plain text here instead of being evaluated as in Xamarin.Forms.
            property.SetValue(target, Convert(attribute.Value, property.PropertyType));
        }

        static PropertyInfo FindProperty(Type type, string name, bool required = true)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var property = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null)
                    return property;
            }
            if (required)
                throw new InvalidOperationException($"No property {name} on {type}");
            return null;
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        // The Forms xmlns names Xamarin.Forms; clr-namespace:N[;assembly=A] names N in any loaded assembly.
        static Type ResolveType(XName name)
        {
            var ns = name.NamespaceName;
            // Any xmlns other than the Forms one is read as clr-namespace and its assembly part is
            // ignored, while Xamarin.Forms also accepts using:N and XmlnsDefinition mappings and
            // loads the named assembly.
            var fullName = (ns == FormsNs ? "Xamarin.Forms" : ns.Substring("clr-namespace:".Length).Split(';')[0]) + "." + name.LocalName;
            lock (types)
            {
                if (types.TryGetValue(fullName, out var known))
                    return known;
                var found = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null)
                    ?? throw new InvalidOperationException("Unknown type " + fullName);
                return types[fullName] = found;
            }
        }

        // The conversions the XAML files and bindings need: text to numbers, enums, colors, thickness, layout options, sizes, grid lengths, image sources.
        internal static object Convert(object value, Type type)
        {
            if (value == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            if (type == typeof(string))
                return value.ToString();
            if (!(value is string text))
                return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            text = text.Trim();
            if (type.IsEnum)
                return Enum.Parse(type, text, true);
            if (type == typeof(double) && !char.IsDigit(text[0]) && Enum.TryParse(text, out NamedSize named))
                return Device.GetNamedSize(named, typeof(Label));
            if (type == typeof(bool) || type == typeof(int) || type == typeof(double) || type == typeof(float))
                return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            if (type == typeof(Color))
                return text.StartsWith("#", StringComparison.Ordinal) ? Color.FromHex(text)
                    : typeof(Color).GetField(text, BindingFlags.Public | BindingFlags.Static).GetValue(null);
            if (type == typeof(LayoutOptions))
                return typeof(LayoutOptions).GetField(text, BindingFlags.Public | BindingFlags.Static).GetValue(null);
            if (type == typeof(Thickness))
            {
                var p = text.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                // Only one or four values are read here; Xamarin.Forms also takes two, as
                // horizontal and vertical.
                return p.Length == 1 ? new Thickness(p[0]) : new Thickness(p[0], p[1], p[2], p[3]);
            }
            if (type == typeof(GridLength))
            {
                // Auto, which Xamarin.Forms converts to GridLength.Auto, is not recognized by this
                // stub.
                if (text.EndsWith("*", StringComparison.Ordinal))
                    return new GridLength(text.Length == 1 ? 1 : double.Parse(text.TrimEnd('*'), CultureInfo.InvariantCulture), GridUnitType.Star);
                return new GridLength(double.Parse(text, CultureInfo.InvariantCulture));
            }
            if (type == typeof(ImageSource))
                return (ImageSource)text;
            throw new InvalidOperationException($"Cannot convert '{text}' to {type}");
        }
    }
}
