// Stands in for the Android support library v4 fragments: Fragment with its lifecycle, FragmentManager with
// transactions (add, replace, a pager's detach, back stack, child managers) that put fragment views in their containers.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Device;
using Android.OS;
using Android.Views;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    public class Fragment : Java.Lang.Object
    {
        internal const int INITIALIZING = 0, CREATED = 1, ACTIVITY_CREATED = 2, STARTED = 3, RESUMED = 4;
        internal int State;
        internal FragmentManager Manager;
        internal int ContainerId;
        internal ViewGroup ContainerView;
        FragmentManager child;

        public FragmentActivity Activity => Manager?.Host;
        public Context Context => Activity;
        public View View { get; private set; }
        public FragmentManager FragmentManager => Manager;
        public FragmentManager ChildFragmentManager => child ??= new FragmentManager(null, this);
        public Resources Resources => (Context ?? throw new InvalidOperationException($"Fragment {GetType().Name} not attached to a context.")).Resources;
        public string Tag { get; internal set; }

        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnLowMemory() { }
        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }

        public void StartActivity(Intent intent) => Android.App.Activity.Launch(intent, Activity, null, -1);
        public void StartActivityForResult(Intent intent, int requestCode) => Android.App.Activity.Launch(intent, Activity, this, requestCode);

        // Moves this fragment up or down its lifecycle, and its children with it.
        internal void MoveTo(int target)
        {
            while (State < target)
                switch (State)
                {
                    case INITIALIZING:
                        // The saved state is always null in this stub, so a fragment never sees a
                        // restored bundle, unlike the support library, which passes the saved
                        // state when a fragment is recreated.
                        OnCreate(null);
                        State = CREATED;
                        child?.Dispatch(CREATED);
                        break;
                    case CREATED:
                        var container = ContainerView ?? (ContainerId != 0 ? Manager.Container(ContainerId, this) : null);
                        View = OnCreateView(new LayoutInflater(Activity), container, null);
                        if (View != null)
                        {
                            container?.AddView(View);
                            OnViewCreated(View, null);
                        }
                        State = ACTIVITY_CREATED;
                        child?.Dispatch(ACTIVITY_CREATED);
                        break;
                    // Moving to STARTED calls no callback here, because this stub's Fragment has
                    // no OnStart or OnActivityCreated, whereas the support library calls
                    // onActivityCreated and onStart on the way up.
                    case ACTIVITY_CREATED:
                        State = STARTED;
                        child?.Dispatch(STARTED);
                        break;
                    default:
                        OnResume();
                        State = RESUMED;
                        child?.Dispatch(RESUMED);
                        break;
                }
            while (State > target)
                switch (State)
                {
                    case RESUMED:
                        child?.Dispatch(STARTED);
                        OnPause();
                        State = STARTED;
                        break;
                    case STARTED:
                        child?.Dispatch(ACTIVITY_CREATED);
                        OnStop();
                        State = ACTIVITY_CREATED;
                        break;
                    case ACTIVITY_CREATED:
                        child?.Dispatch(CREATED);
                        OnDestroyView();
                        (View?.Parent as ViewGroup)?.RemoveView(View);
                        View = null;
                        State = CREATED;
                        break;
                    default:
                        child?.Dispatch(INITIALIZING);
                        OnDestroy();
                        State = INITIALIZING;
                        break;
                }
        }
    }

    public class FragmentActivity : Android.App.Activity
    {
        FragmentManager fragments;
        public FragmentManager SupportFragmentManager => fragments ??= new FragmentManager(this, null);

        public override void OnBackPressed()
        {
            if (!SupportFragmentManager.PopBackStackImmediate()) base.OnBackPressed();
        }

        internal override void Dispatch(int fragmentState) => SupportFragmentManager.Dispatch(fragmentState);
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity activity;
        internal readonly Fragment Parent;
        internal readonly List<Fragment> Added = new List<Fragment>();
        readonly List<FragmentTransaction> backStack = new List<FragmentTransaction>();
        int state;

        internal FragmentManager(FragmentActivity activity, Fragment parent)
        {
            this.activity = activity;
            Parent = parent;
            state = parent?.State ?? activity?.State switch { 3 => Fragment.RESUMED, 2 => Fragment.STARTED, 1 => Fragment.CREATED, _ => Fragment.INITIALIZING };
        }

        internal FragmentActivity Host => activity ?? Parent?.Activity;

        public int BackStackEntryCount => backStack.Count;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public Fragment FindFragmentByTag(string tag) => Added.LastOrDefault(f => f.Tag == tag);

        public void PopBackStack() => Phone.Ui.Post(() => PopBackStackImmediate());

        public bool PopBackStackImmediate()
        {
            if (backStack.Count == 0) return false;
            var t = backStack[backStack.Count - 1];
            backStack.RemoveAt(backStack.Count - 1);
            t.Reverse();
            return true;
        }

        internal void Push(FragmentTransaction t) => backStack.Add(t);

        internal void Dispatch(int newState)
        {
            state = newState;
            foreach (var f in Added.ToList()) f.MoveTo(newState);
        }

        internal void Add(Fragment f, int containerId, string tag)
        {
            if (Added.Contains(f)) throw new InvalidOperationException("Fragment already added: " + f.GetType().Name);
            f.Manager = this;
            if (containerId != 0) f.ContainerId = containerId;
            if (tag != null) f.Tag = tag;
            Added.Add(f);
            f.MoveTo(state);
        }

        internal void Remove(Fragment f, bool keep)
        {
            Added.Remove(f);
            f.MoveTo(keep ? Fragment.CREATED : Fragment.INITIALIZING);
        }

        internal ViewGroup Container(int id, Fragment f)
        {
            var root = Parent != null ? Parent.View : activity?.Decor;
            return root?.FindViewById(id) as ViewGroup
                ?? throw new InvalidOperationException($"No view found for id 0x{id:x} ({AppResources.NameOf("Id", id)}) for fragment {f.GetType().Name}");
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<(char op, Fragment f, int container, string tag)> ops = new List<(char, Fragment, int, string)>();
        readonly List<Fragment> replaced = new List<Fragment>();
        bool toBackStack, committed;

        internal FragmentTransaction(FragmentManager manager) => this.manager = manager;

        FragmentTransaction Op(char op, Fragment f, int container = 0, string tag = null)
        {
            ops.Add((op, f, container, tag));
            return this;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Op('a', fragment, containerViewId, tag);
        // A pager's page goes straight into the pager.
        internal FragmentTransaction Add(ViewGroup pager, Fragment fragment, string tag)
        {
            fragment.ContainerView = pager;
            return Op('a', fragment, pager.Id, tag);
        }
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Op('r', fragment, containerViewId);
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => Op('r', fragment, containerViewId, tag);
        internal FragmentTransaction Detach(Fragment fragment) => Op('x', fragment);

        public FragmentTransaction AddToBackStack(string name)
        {
            toBackStack = true;
            return this;
        }

        // Commit runs the transaction on the UI thread after the current message; CommitNow runs it now.
        public int Commit()
        {
            Check();
            Phone.Ui.Post(Run);
            // Commit always returns 0 in this stub; the support library returns the back stack
            // entry's identifier when AddToBackStack was called and a negative number otherwise.
            return 0;
        }

        public void CommitNow()
        {
            Check();
            Run();
        }

        void Check()
        {
            if (committed) throw new InvalidOperationException("commit already called");
            committed = true;
        }

        void Run()
        {
            foreach (var (op, f, container, tag) in ops)
                switch (op)
                {
                    case 'a':
                        manager.Add(f, container, tag);
                        break;
                    case 'r':
                        foreach (var old in manager.Added.Where(x => x.ContainerId == container && x != f).ToList())
                        {
                            manager.Remove(old, toBackStack);
                            replaced.Add(old);
                        }
                        manager.Add(f, container, tag);
                        break;
                    case 'x':
                        manager.Remove(f, true);
                        break;
                }
            if (toBackStack) manager.Push(this);
        }

        // Popping the back stack undoes the transaction (only the app's adds and replaces go on it; pagers detach).
        internal void Reverse()
        {
            for (var i = ops.Count - 1; i >= 0; i--)
            {
                var (op, f, container, _) = ops[i];
                manager.Remove(f, false);
                if (op == 'r')
                    foreach (var old in replaced.Where(x => x.ContainerId == container)) manager.Add(old, container, null);
            }
        }
    }
}
