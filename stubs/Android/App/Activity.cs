// Stands in for Mono.Android's Android.App: activities on the phone's back stack, with their lifecycle and results.
using System;
using Android.Content;
using Android.Content.PM;
using Android.Device;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1 }

    // Only named by the app's OnTrimMemory override, which the phone never calls.
    public enum TrimMemory { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public bool HardwareAccelerated { get; set; }
        public bool ResizeableActivity { get; set; }
    }

    public class Application : Context
    {
        // The application's context: there is one from the process start on.
        public static Context Context { get; internal set; } = new Application();
    }

    public class Activity : Context
    {
        internal readonly FrameLayout Decor;
        // The UI thread of the phone start this activity belongs to (a later start has another one).
        readonly UiThread ui = Phone.Ui;
        internal int State; // 0 none, 1 created, 2 started, 3 resumed, -1 destroyed
        internal Activity ResultTo;
        internal Support.V4.App.Fragment ResultFragment;
        internal int RequestCode = -1;
        Result resultCode = Result.Canceled;
        Intent resultData;

        public Activity()
        {
            Decor = new Widget.FrameLayout(this);
        }

        public Intent Intent { get; set; }
        internal bool IsFinishing;
        LayoutInflater LayoutInflater => new LayoutInflater(this);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }
        public virtual void OnBackPressed() => Finish();
        public virtual void OnTrimMemory([GeneratedEnum] TrimMemory level) { }

        public virtual void SetContentView(int layoutResID)
        {
            Decor.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, Decor, true);
        }

        public View FindViewById(int id) => Decor.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public void RunOnUiThread(Action action)
        {
            if (ui.IsCurrent) action();
            else ui.Post(action);
        }

        public void SetResult(Result resultCode) => SetResult(resultCode, null);
        public void SetResult(Result resultCode, Intent data)
        {
            this.resultCode = resultCode;
            resultData = data;
        }

        public override void StartActivity(Intent intent) => Launch(intent, this, null, -1);
        public virtual void StartActivityForResult(Intent intent, int requestCode) => Launch(intent, this, null, requestCode);
        /// <summary>
        /// The enter and exit animations are ignored in this stub, unlike Android, which plays them
        /// for the transition just started or finished.
        /// </summary>
        public void OverridePendingTransition(int enterAnim, int exitAnim) { }

        /// <summary>
        /// This stub ignores nonRoot and always returns true, unlike Android, which moves the task
        /// back only from its root activity when nonRoot is false and returns false otherwise.
        /// </summary>
        public bool MoveTaskToBack(bool nonRoot)
        {
            Phone.InBackground = true;
            Lower(this, 1);
            return true;
        }

        public virtual void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            ui.Post(() => Close(this));
        }

        // The phone side: starting, resuming and closing activities.
        internal static void Launch(Intent intent, Activity caller, Support.V4.App.Fragment fragment, int requestCode)
        {
            if (caller != null && caller.ui != Phone.Ui) return;
            // An intent with no activity class is only printed in this stub, and a requested
            // result comes back at once as Canceled, unlike Android, which starts a matching app
            // or throws ActivityNotFoundException when none matches.
            if (intent.ComponentType == null)
            {
                Phone.Print("external: " + intent.Describe());
                // The other app is left at once, without a result.
                if (requestCode >= 0 && caller != null) Phone.Ui.Post(() => caller.DeliverResult(fragment, requestCode, Result.Canceled, null));
                return;
            }
            Phone.Ui.Post(() =>
            {
                var a = (Activity)Activator.CreateInstance(intent.ComponentType, true);
                a.Intent = intent;
                a.ResultTo = caller;
                a.ResultFragment = fragment;
                a.RequestCode = requestCode;
                var previous = Phone.TopActivity;
                if (previous != null && !Phone.InBackground) Lower(previous, 2);
                Phone.InBackground = false;
                Phone.Stack.Add(a);
                a.OnCreate(null);
                a.State = 1;
                a.Dispatch(Support.V4.App.Fragment.CREATED);
                if (!a.IsFinishing) Raise(a);
                if (previous != null && previous.State > 1) Lower(previous, 1);
            });
        }

        // Brings a to resumed (started first).
        static void Raise(Activity a)
        {
            if (a.State < 2)
            {
                a.State = 2;
                a.Dispatch(Support.V4.App.Fragment.STARTED);
            }
            if (a.State < 3)
            {
                a.OnResume();
                a.State = 3;
                a.Dispatch(Support.V4.App.Fragment.RESUMED);
            }
        }

        // Takes a down to state (2 paused, 1 stopped, -1 destroyed).
        static void Lower(Activity a, int state)
        {
            // Pausing and stopping call no activity callback in this stub, unlike Android, which
            // calls OnPause and OnStop.
            if (a.State >= 3 && state < 3)
            {
                a.Dispatch(Support.V4.App.Fragment.STARTED);
                a.State = 2;
            }
            if (a.State >= 2 && state < 2)
            {
                a.Dispatch(Support.V4.App.Fragment.ACTIVITY_CREATED);
                a.State = 1;
            }
            if (a.State >= 1 && state < 1)
            {
                a.Dispatch(Support.V4.App.Fragment.INITIALIZING);
                a.OnDestroy();
                a.State = -1;
            }
        }

        static void Close(Activity a)
        {
            var top = Phone.TopActivity == a;
            Lower(a, 1);
            Phone.Stack.Remove(a);
            if (top && Phone.TopActivity is Activity next && !Phone.InBackground)
            {
                if (a.RequestCode >= 0 && a.ResultTo == next) next.DeliverResult(a.ResultFragment, a.RequestCode, a.resultCode, a.resultData);
                Raise(next);
            }
            else if (a.RequestCode >= 0 && a.ResultTo != null && a.ResultTo.State >= 0)
                a.ResultTo.DeliverResult(a.ResultFragment, a.RequestCode, a.resultCode, a.resultData);
            Lower(a, -1);
        }

        void DeliverResult(Support.V4.App.Fragment fragment, int requestCode, Result code, Intent data)
        {
            if (fragment != null) fragment.OnActivityResult(requestCode, (int)code, data);
            else OnActivityResult(requestCode, code, data);
        }

        internal virtual void Dispatch(int fragmentState) { }
    }
}
