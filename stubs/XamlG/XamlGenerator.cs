// Stand-in for Xamarin.Forms' XamlG: gives each .xaml with x:Class its partial class, InitializeComponent() and one field per x:Name.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.Text;

namespace XamlG
{
    [Generator]
    public sealed class XamlGenerator : IIncrementalGenerator
    {
        const string FormsNs = "http://xamarin.com/schemas/2014/forms";
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2009/xaml";
        static readonly string[] NoFieldsInside = { "DataTemplate", "ControlTemplate", "Style", "VisualStateGroups" };

        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            var pages = context.AdditionalTextsProvider
                .Where(file => file.Path.EndsWith(".xaml", System.StringComparison.OrdinalIgnoreCase))
                .Select((file, token) => Generate(file.GetText(token)?.ToString()))
                .Where(page => page != null);
            context.RegisterSourceOutput(pages, (output, page) =>
                output.AddSource(page.Value.Key + ".xaml.g.cs", SourceText.From(page.Value.Value, Encoding.UTF8)));
        }

        static KeyValuePair<string, string>? Generate(string xaml)
        {
            if (string.IsNullOrEmpty(xaml))
                return null;
            var root = XDocument.Parse(xaml.TrimStart((char)0xFEFF)).Root;
            var fullName = (string)root.Attribute(X + "Class");
            if (fullName == null)
                return null;
            var dot = fullName.LastIndexOf('.');
            var code = new StringBuilder();
            if (dot > 0)
                code.Append("namespace ").Append(fullName.Substring(0, dot)).Append("\n{\n");
            var name = fullName.Substring(dot + 1);
            code.Append("    public partial class ").Append(name).Append(" : ").Append(TypeOf(root)).Append("\n    {\n");
            var fields = root.Descendants()
                .Where(e => e.Attribute(X + "Name") != null && !e.Ancestors().Any(a => NoFieldsInside.Contains(a.Name.LocalName)))
                .Select(e => new { Name = (string)e.Attribute(X + "Name"), Type = TypeOf(e) })
                .ToList();
            foreach (var field in fields)
                code.Append("        private ").Append(field.Type).Append(' ').Append(field.Name).Append(";\n");
            code.Append("\n        private void InitializeComponent()\n        {\n")
                .Append("            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(").Append(name).Append("));\n");
            foreach (var field in fields)
                code.Append("            ").Append(field.Name).Append(" = global::Xamarin.Forms.NameScopeExtensions.FindByName<")
                    .Append(field.Type).Append(">(this, \"").Append(field.Name).Append("\");\n");
            code.Append("        }\n    }\n");
            if (dot > 0)
                code.Append("}\n");
            return new KeyValuePair<string, string>(fullName, code.ToString());
        }

        // The Forms xmlns is Xamarin.Forms; clr-namespace:N[;assembly=A] is N.
        static string TypeOf(XElement element)
        {
            var ns = element.Name.NamespaceName;
            var clrNamespace = ns == FormsNs ? "Xamarin.Forms" : ns.Substring("clr-namespace:".Length).Split(';')[0];
            return "global::" + clrNamespace + "." + element.Name.LocalName;
        }
    }
}
