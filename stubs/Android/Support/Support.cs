// Stands in for the Android support libraries (v4 compat, v7 appcompat, design): AppCompatActivity with its action bar,
// Toolbar, SwipeRefreshLayout, permissions (location granted when DEVICE_LOCATION is set), TextInputLayout, FAB.
using System;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Device;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.Content
{
    public class ContextCompat : Java.Lang.Object
    {
        public static Permission CheckSelfPermission(Context context, string permission)
            => permission != Manifest.Permission.AccessFineLocation && permission != Manifest.Permission.AccessCoarseLocation
               || Android.Locations.LocationManager.Current != null ? Permission.Granted : Permission.Denied;

    }
}

namespace Android.Support.V4.App
{
    // The user answers a permission request as the device settings say.
    public class ActivityCompat : V4.Content.ContextCompat
    {
        public static void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode)
        {
            var results = permissions.Select(p => CheckSelfPermission(activity, p)).ToArray();
            Phone.Ui.Post(() => activity.OnRequestPermissionsResult(requestCode, permissions, results));
        }
    }
}

namespace Android.Support.V4.Widget
{
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context) { }
        public bool Refreshing { get; set; }
        public event EventHandler Refresh;
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : V4.App.FragmentActivity
    {
        public ActionBar SupportActionBar { get; private set; }
        public void SetSupportActionBar(V7.Widget.Toolbar toolbar) => SupportActionBar = toolbar == null ? null : new ActionBar();
    }

    public class ActionBar : Java.Lang.Object
    {
        internal ActionBar() { }
        public void SetDisplayShowTitleEnabled(bool showTitle) { }
    }
}

namespace Android.Support.V7.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
    }
}

namespace Android.Support.Design.Widget
{
    // The text field is the EditText child of the layout.
    public class TextInputLayout : LinearLayout
    {
        public TextInputLayout(Context context) : base(context) { }
        public EditText EditText => Children.OfType<EditText>().FirstOrDefault();
        public string Hint { get; set; }
        public string Error { get; set; }
        // An empty error is no error; typing into the layout types into its EditText.
        protected internal override Node Describe() => new Node { Detail = string.Join(" ", new[] { Hint != null ? "hint=\"" + Hint + "\"" : null, !string.IsNullOrEmpty(Error) ? "error=\"" + Error + "\"" : null }.Where(s => s != null)) is var d && d.Length > 0 ? d : null,
            Enter = EditText == null ? null : s => EditText.Text = s };
    }

    public class FloatingActionButton : ImageView
    {
        public FloatingActionButton(Context context) : base(context) { }
    }
}
