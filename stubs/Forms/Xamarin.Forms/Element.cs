// Stand-in for Xamarin.Forms' element tree: elements (with their binding context and bindings), visual elements and views.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Xamarin.Forms
{
    public abstract class Element
    {
        object bindingContext;
        bool contextSet;
        Element parent;
        internal readonly List<KeyValuePair<PropertyInfo, string>> Bindings = new List<KeyValuePair<PropertyInfo, string>>();
        internal Dictionary<string, object> NameScope;

        public object BindingContext
        {
            get => bindingContext;
            set { contextSet = true; SetContext(value); }
        }

        internal void Inherit(object context)
        {
            if (!contextSet)
                SetContext(context);
        }

        // The bindings take the new context's values; children without a context of their own inherit it.
        void SetContext(object value)
        {
            bindingContext = value;
            foreach (var binding in Bindings)
                ApplyBinding(binding.Key, binding.Value);
            foreach (var child in LogicalItems())
                child.Inherit(value);
        }

        internal void ApplyBinding(PropertyInfo target, string path)
        {
            if (bindingContext == null)
                return;
            object value = bindingContext;
            if (path != ".")
                value = value.GetType().GetProperty(path)?.GetValue(value);
            target.SetValue(this, Xaml.XamlLoader.Convert(value, target.PropertyType));
        }

        public string StyleId { get; set; }

        public Element Parent
        {
            get => parent;
            set { parent = value; if (value != null) Inherit(value.BindingContext); }
        }

        // The one child of a page, a content view or a cell (their Content or View); other elements hold theirs in lists.
        internal View Child;

        internal void SetChild(View value)
        {
            if (Child != null)
                Child.Parent = null;
            Child = value;
            Adopt(value);
        }

        internal virtual IEnumerable<Element> LogicalItems()
        {
            if (Child != null)
                yield return Child;
        }

        internal void Adopt(Element child)
        {
            if (child != null)
                child.Parent = this;
        }
    }

    public class VisualElement : Element
    {
        public bool IsVisible { get; set; } = true;
        public bool IsEnabled { get; set; } = true;
        public double Opacity { get; set; } = 1;
        public double HeightRequest { get; set; } = -1;
        public double WidthRequest { get; set; } = -1;
        public double MinimumHeightRequest { get; set; } = -1;
        public Color BackgroundColor { get; set; } = Color.Default;

        // Called by the host when the element gets its size: raises OnSizeAllocated as a renderer's layout pass does.
        public void Layout(Rectangle bounds) => OnSizeAllocated(bounds.Width, bounds.Height);

        protected virtual void OnSizeAllocated(double width, double height)
        {
        }
    }

    public class View : VisualElement
    {
        public LayoutOptions HorizontalOptions { get; set; } = LayoutOptions.Fill;
        public LayoutOptions VerticalOptions { get; set; } = LayoutOptions.Fill;
        public Thickness Margin { get; set; }
        public IList<IGestureRecognizer> GestureRecognizers { get; } = new List<IGestureRecognizer>();
    }

    public struct Rectangle
    {
        public Rectangle(double x, double y, double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; }
        public double Height { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name) => Name = name;
        public string Name { get; }
    }

    public static class NameScopeExtensions
    {
        // Names are looked up in the scope of the page the XAML was loaded into.
        public static T FindByName<T>(this Element element, string name)
            => element.NameScope.TryGetValue(name, out var found) ? (T)found : default(T);
    }
}
