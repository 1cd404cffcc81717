// Stands in for Mono.Android's Java.Util, Java.Text and Java.Interop types the binding and the app name, the
// Android.Runtime attributes of generated code, and the namespaces the app imports without using.
using System;

namespace Java.Util
{
    public abstract class Calendar : Java.Lang.Object { }

    public class Date : Java.Lang.Object { }
}

namespace Java.Text
{
    public abstract class DateFormat : Java.Lang.Object { }
}

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute(string name) { }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute(string[] typeParameters) { }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class IntDefAttribute : Attribute
    {
        public bool Flag { get; set; }
        public string Type { get; set; }
        public string[] Fields { get; set; }
    }

    // Library resource ids need no update here: the app's Resource constants are final.
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

// Namespaces the app imports and uses nothing from.
namespace Java.Net { static class Imported { } }
namespace Java.Util.Concurrent { static class Imported { } }
namespace Android.Telephony { static class Imported { } }
namespace Android.Media.TV { static class Imported { } }
namespace Android.Support.V4.Util { static class Imported { } }
namespace Android.Support.V7.Widget.Helper { static class Imported { } }
