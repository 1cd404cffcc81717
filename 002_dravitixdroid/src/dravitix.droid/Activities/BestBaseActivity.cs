/*
 * Base for the app's activities: a subclass names its layout, and OnCreate inflates it and fills
 * each [MapControl] member, so fields are ready once a subclass's call to base.OnCreate returns.
 * MapControls is shared with fragments, and ChangeFragmentPage swaps a support fragment into a
 * container view.
 */
using System;
using System.Reflection;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using DraviTix.Droid.Attributes;

namespace DraviTix.Droid.Activities
{
    abstract class BestBaseActivity : AppCompatActivity
    {
        protected abstract int LayoutResource { get; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(LayoutResource);
            // Must follow SetContentView; before it, FindViewById finds nothing and every mapped
            // field would be set to null.
            MapControls(this, FindViewById);
        }

        protected void ChangeFragmentPage(Android.Support.V4.App.Fragment fragment, int containerId, bool addToBackStack = false, bool animate = false)
        {
            var transaction = SupportFragmentManager.BeginTransaction().Replace(containerId, fragment);
            if (addToBackStack)
                transaction.AddToBackStack(null);
            transaction.Commit();
        }

        // Fills every [MapControl] field and property of the owner with the view of that id.
        internal static void MapControls(object owner, Func<int, View> findViewById)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            // Walks up the base types because GetFields and GetProperties with NonPublic don't
            // return private members declared in base classes; DeclaredOnly keeps each member to
            // the one level that declares it, so none is set twice.
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                foreach (var field in type.GetFields(flags))
                    if (field.GetCustomAttribute<MapControlAttribute>() is MapControlAttribute control)
                        field.SetValue(owner, findViewById(control.Resource));
                foreach (var property in type.GetProperties(flags))
                    if (property.GetCustomAttribute<MapControlAttribute>() is MapControlAttribute control)
                        property.SetValue(owner, findViewById(control.Resource));
            }
        }
    }
}
