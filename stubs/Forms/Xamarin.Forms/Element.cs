// Stand-in for Xamarin.Forms' element tree: bindable objects, elements, visual elements and views.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;

namespace Xamarin.Forms
{
    public abstract class BindableObject
    {
        object bindingContext;
        bool contextSet;
        internal readonly List<KeyValuePair<PropertyInfo, string>> Bindings = new List<KeyValuePair<PropertyInfo, string>>();
        internal readonly Dictionary<string, object> Attached = new Dictionary<string, object>();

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

        void SetContext(object value)
        {
            bindingContext = value;
            foreach (var binding in Bindings)
                ApplyBinding(binding.Key, binding.Value);
            OnBindingContextChanged();
        }

        internal void ApplyBinding(PropertyInfo target, string path)
        {
            if (bindingContext == null)
                return;
            object value = bindingContext;
            if (!string.IsNullOrEmpty(path) && path != ".")
                foreach (var part in path.Split('.'))
                    value = value?.GetType().GetProperty(part)?.GetValue(value);
            target.SetValue(this, Xaml.XamlLoader.Convert(value, target.PropertyType));
        }

        protected virtual void OnBindingContextChanged()
        {
        }
    }

    public abstract class Element : BindableObject
    {
        Element parent;
        internal Dictionary<string, object> NameScope;

        public string StyleId { get; set; }

        public Element Parent
        {
            get => parent;
            set { parent = value; if (value != null) Inherit(value.BindingContext); }
        }

        public ReadOnlyCollection<Element> LogicalChildren => new ReadOnlyCollection<Element>(new List<Element>(LogicalItems()));

        internal virtual IEnumerable<Element> LogicalItems()
        {
            yield break;
        }

        protected override void OnBindingContextChanged()
        {
            foreach (var child in LogicalItems())
                child.Inherit(BindingContext);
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
        public Rectangle Bounds { get; private set; }
        public double Width => Bounds.Width;
        public double Height => Bounds.Height;

        // Called by the host when the element gets its size: raises OnSizeAllocated as a renderer's layout pass does.
        public void Layout(Rectangle bounds)
        {
            Bounds = bounds;
            OnSizeAllocated(bounds.Width, bounds.Height);
        }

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
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public double X { get; }
        public double Y { get; }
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
        public static T FindByName<T>(this Element element, string name)
        {
            for (var e = element; e != null; e = e.Parent)
                if (e.NameScope != null)
                    return e.NameScope.TryGetValue(name, out var found) ? (T)found : default(T);
            return default(T);
        }
    }
}
