// Stands in for Mono.Android's Android.Views: views, view groups and their events; each view knows how the phone prints it.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Device;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    public enum OverScrollMode { Never = 2 }

    [Flags]
    public enum GravityFlags { Center = 17, Bottom = 80 }

    public interface IViewParent : IJavaObject { }

    public class View : Java.Lang.Object
    {
        EventHandler click;
        EventHandler<LongClickEventArgs> longClick;
        IOnClickListener clickListener;
        ViewTreeObserver observer;

        public View(Context context) => Context = context;
        /// <summary>
        /// The attribute set is ignored, unlike Android, which reads the view's XML attributes from
        /// it.
        /// </summary>
        public View(Context context, IAttributeSet attrs) : this(context) { }
        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) => Context = Phone.CurrentContext;

        public Context Context { get; }
        public virtual int Id { get; set; } = -1;
        public virtual ViewStates Visibility { get; set; }
        public IViewParent Parent { get; internal set; }
        public Java.Lang.Object Tag { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public Drawable Background { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Selected { get; set; }
        public bool LongClickable { get; set; }
        /// <summary>
        /// Always 0, unlike Android, which gives the laid-out height.
        /// </summary>
        public int Height => 0;
        public int ScrollY { get; set; }
        public OverScrollMode OverScrollMode { get; set; }
        public ViewTreeObserver ViewTreeObserver => observer ??= new ViewTreeObserver();

        public event EventHandler Click
        {
            add => click += value;
            remove => click -= value;
        }

        public event EventHandler<LongClickEventArgs> LongClick
        {
            add => longClick += value;
            remove => longClick -= value;
        }

        internal void SetOnClickListener(IOnClickListener l)
        {
            clickListener = l;
        }

        internal bool HasClick => click != null || clickListener != null;
        internal bool HasLongClick => longClick != null;

        public virtual bool PerformClick()
        {
            if (!HasClick) return false;
            clickListener?.OnClick(this);
            click?.Invoke(this, EventArgs.Empty);
            return true;
        }

        internal void PerformLongClick() => longClick?.Invoke(this, new LongClickEventArgs(true));

        /// <summary>
        /// A view with the default Id of -1 matches a lookup for -1, unlike Android, which returns
        /// null for NO_ID without searching.
        /// </summary>
        public virtual View FindViewById(int id) => Id == id ? this : null;
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public bool Post(Action action)
        {
            Phone.Ui.Post(action);
            return true;
        }

        public void SetBackgroundColor(Color color) => Background = new Drawable { Source = color.ToString() };
        public void SetBackgroundResource(int resid) => Background = new Drawable { Source = AppResources.NameOf("Drawable", resid) };
        /// <summary>
        /// The padding is dropped, unlike Android, which stores it for layout.
        /// </summary>
        public void SetPadding(int left, int top, int right, int bottom) { }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }
        public virtual void OnInitializeAccessibilityEvent(Accessibility.AccessibilityEvent e) { }
        public virtual void OnInitializeAccessibilityNodeInfo(Accessibility.AccessibilityNodeInfo info) { }

        /// <summary>
        /// Empty here, unlike Android, which schedules a layout pass.
        /// </summary>
        public void RequestLayout() { }
        public void ForceLayout() { }

        // The device side: how this view prints and what a tap on it does.
        protected internal virtual void Snapshot(List<Node> nodes, int depth)
        {
            if (Visibility != ViewStates.Visible) return;
            var node = Describe();
            if (node != null)
            {
                node.Depth = depth;
                node.Type ??= GetType().Name;
                node.Id ??= AppResources.NameOf("Id", Id);
                node.Tap ??= () => Tapped(this);
                node.LongTap ??= () => LongTapped(this);
                if (Background?.Source != null) node.Detail = (node.Detail + " bg=" + Background.Source).TrimStart();
                nodes.Add(node);
            }
            foreach (var child in Shown) child.Snapshot(nodes, node != null ? depth + 1 : depth);
        }

        // The line for this view, or null for a plain container without an id.
        protected internal virtual Node Describe() => new Node();

        // The children the screen shows.
        protected internal virtual IEnumerable<View> Shown => Enumerable.Empty<View>();

        // A tap goes to the view or the nearest parent that takes clicks.
        internal static void Tapped(View v)
        {
            for (; v != null; v = v.Parent as View)
                if (v.HasClick)
                {
                    if (v.Enabled) v.PerformClick();
                    return;
                }
        }

        internal static void LongTapped(View v)
        {
            for (; v != null; v = v.Parent as View)
                if (v.HasLongClick)
                {
                    if (v.Enabled) v.PerformLongClick();
                    return;
                }
        }

        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        // Named by scroll handlers the app never subscribes (nothing scrolls here).
        public class ScrollChangeEventArgs : EventArgs { }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) => Handled = handled;
            public bool Handled { get; set; }
        }
    }

    public class ViewGroup : View, IViewParent
    {
        internal readonly List<View> Children = new List<View>();

        public ViewGroup(Context context) : base(context) { }
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual bool ShouldDelayChildPressedState() => true;
        public View GetChildAt(int index) => index >= 0 && index < Children.Count ? Children[index] : null;

        public virtual void AddView(View child) => AddView(child, -1);

        public virtual void AddView(View child, int index)
        {
            if (child.Parent != null) throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            // Any index out of range appends the child, unlike Android, which appends only for a
            // negative index and throws when the index is past the end.
            if (index < 0 || index > Children.Count) index = Children.Count;
            Children.Insert(index, child);
            child.Parent = this;
        }

        public virtual void RemoveView(View view)
        {
            if (Children.Remove(view)) view.Parent = null;
        }

        public virtual void RemoveViewAt(int index) => RemoveView(Children[index]);

        public virtual void RemoveAllViews()
        {
            foreach (var c in Children) c.Parent = null;
            Children.Clear();
        }

        public override View FindViewById(int id)
        {
            // As in View, a lookup for -1 can match a group that has no id.
            if (Id == id) return this;
            foreach (var c in Children)
                if (c.FindViewById(id) is View v) return v;
            return null;
        }

        protected internal override IEnumerable<View> Shown => Children;

        // Plain layouts print only when they have an id or take taps.
        protected internal override Node Describe() => Id != -1 && AppResources.NameOf("Id", Id) != null || HasClick ? new Node() : null;

        // Nothing is laid out here: layout params are only handed to views.
        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public LayoutParams(int width, int height) { }
            protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            protected MarginLayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        }
    }

    public abstract class AbsSavedState : Java.Lang.Object
    {
        protected AbsSavedState(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class ViewTreeObserver : Java.Lang.Object
    {
        // Nothing scrolls here: the listener is never called.
        public void AddOnScrollChangedListener(IOnScrollChangedListener listener) { }

        public interface IOnScrollChangedListener : IJavaObject { }
    }
}

namespace Android.Views.Accessibility
{
    public class AccessibilityEvent : Java.Lang.Object { }
    public class AccessibilityNodeInfo : Java.Lang.Object { }
}
