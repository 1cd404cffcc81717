// Stands in for Mono.Android's Android.Content: contexts, intents, shared preferences kept in the device data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content.Res;
using Android.Locations;
using Android.Views;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string LayoutInflaterService = "layout_inflater";
        public const string LocationService = "location";

        static readonly Resources resources = new Resources();
        public virtual Resources Resources => resources;
        internal string PackageName => "com.dravitix.droid";

        // The phone's data folder (DEVICE_DATA, default <temp>/dravitix-device).
        internal static string DataDir
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("DEVICE_DATA");
                return string.IsNullOrEmpty(dir) ? Path.Combine(Path.GetTempPath(), "dravitix-device") : dir;
            }
        }

        // The app's files folder: <data>/files.
        public Java.IO.File FilesDir => new Java.IO.File(Path.Combine(DataDir, "files"));

        /// <summary>
        /// Only the layout inflater and location names give a service in this stub, and any other
        /// name gives null, unlike Android, which returns a service for each of its own names.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name) => name switch
        {
            LayoutInflaterService => new LayoutInflater(this),
            LocationService => new LocationManager(),
            _ => null,
        };

        public virtual void StartActivity(Intent intent) => Activity.Launch(intent, null, null, -1);
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ExtraText = "android.intent.extra.TEXT";

        internal System.Type ComponentType;
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent() { }
        public Intent(string action) => Action = action;
        public Intent(string action, Android.Net.Uri uri) : this(action) => Data = uri;
        public Intent(Context packageContext, System.Type type) => ComponentType = type;

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public string Package { get; set; }

        public Intent SetAction(string action) { Action = action; return this; }
        /// <summary>
        /// Data and Type are kept apart here, unlike Android, where setting the data clears the
        /// type and setting the type clears the data.
        /// </summary>
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetPackage(string packageName) { Package = packageName; return this; }

        Intent Put(string name, object value) { extras[name] = value; return this; }
        public Intent PutExtra(string name, string value) => Put(name, value);
        public Intent PutExtra(string name, bool value) => Put(name, value);
        public Intent PutExtra(string name, int value) => Put(name, value);
        public Intent PutExtras(Intent src) { foreach (var e in src.extras) extras[e.Key] = e.Value; return this; }
        T Get<T>(string name, T defaultValue) => extras.TryGetValue(name, out var v) && v is T t ? t : defaultValue;
        public string GetStringExtra(string name) => Get<string>(name, null);
        public bool GetBooleanExtra(string name, bool defaultValue) => Get(name, defaultValue);
        public double GetDoubleExtra(string name, double defaultValue) => Get(name, defaultValue);

        // How the phone prints an intent handed to another app.
        internal string Describe()
        {
            var parts = new List<string> { Action ?? "(no action)" };
            if (Data != null) parts.Add(Data.ToString());
            if (Type != null) parts.Add("type=" + Type);
            if (Package != null) parts.Add("package=" + Package);
            foreach (var e in extras)
                parts.Add(e.Key.Replace("android.intent.extra.", "") + "=" + Convert.ToString(e.Value, CultureInfo.InvariantCulture));
            return string.Join(" ", parts);
        }
    }

    public interface ISharedPreferences : Android.Runtime.IJavaObject
    {
        bool GetBoolean(string key, bool defValue);
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutString(string key, string value);
        bool Commit();
        void Apply();
    }

    // A preferences file: <data>/shared_prefs/<name>.txt, one "key<TAB>bool|string<TAB>value" a line.
    sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        readonly string file;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public SharedPreferences(string name)
        {
            file = Path.Combine(Context.DataDir, "shared_prefs", name + ".txt");
            if (!File.Exists(file)) return;
            foreach (var line in File.ReadAllLines(file))
            {
                var p = line.Split('\t');
                if (p.Length == 3) values[p[0]] = Parse(p[1], Uri.UnescapeDataString(p[2]));
            }
        }

        static object Parse(string type, string v) => type == "bool" ? bool.Parse(v) : v;

        T Get<T>(string key, T defValue) => values.TryGetValue(key, out var v) && v is T t ? t : defValue;
        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        public string GetString(string key, string defValue) => Get(key, defValue);
        public ISharedPreferencesEditor Edit() => new Editor(this);

        void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, values.Select(v => v.Key + "\t" + (v.Value is bool ? "bool" : "string") + "\t" + Uri.EscapeDataString(Convert.ToString(v.Value, CultureInfo.InvariantCulture))));
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();

            public Editor(SharedPreferences prefs) => this.prefs = prefs;

            ISharedPreferencesEditor Put(string key, object value) { changes[key] = value; return this; }
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);

            /// <summary>
            /// This stub returns true or lets a write error escape as an exception, unlike Android,
            /// where Commit returns false when the write fails.
            /// </summary>
            public bool Commit()
            {
                lock (prefs.values)
                {
                    foreach (var c in changes)
                        if (c.Value == null) prefs.values.Remove(c.Key);
                        else prefs.values[c.Key] = c.Value;
                    prefs.Save();
                }
                return true;
            }

            /// <summary>
            /// Apply writes the file before returning in this stub, unlike Android, which updates
            /// memory at once and writes to disk in the background.
            /// </summary>
            public void Apply() => Commit();
        }
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        /// <summary>
        /// Each call loads the file into a new object here, unlike Android, which shares one
        /// instance per name, so an earlier object misses later commits.
        /// </summary>
        public static Android.Content.ISharedPreferences GetDefaultSharedPreferences(Android.Content.Context context)
            => new Android.Content.SharedPreferences(context.PackageName + "_preferences");
    }
}

namespace Android.Content.PM
{
    public enum Permission { Denied = -1, Granted = 0 }
    public enum ScreenOrientation { Portrait = 1 }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
        }
    }
}
