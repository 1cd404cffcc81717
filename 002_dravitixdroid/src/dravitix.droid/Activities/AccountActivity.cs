/*
 * Shows the account screen: four row labels come from IProfileMenusService by fixed ids 1 to 4,
 * and tapping a row opens FavoritesActivity, NotificationSettingsActivity or
 * ChangePasswordAndNumberActivity, or signs out of Firebase and closes. The view fields are read
 * right after base.OnCreate, so they must be filled by then.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Droid.Attributes;
using Firebase.Auth;
using MPDC.Container;

namespace DraviTix.Droid.Activities
{
    /// <summary>
    /// Locked to portrait and not a launcher entry.
    /// </summary>
    [Activity(Label = "AccountActivity", Theme = "@style/AppTheme", MainLauncher = false,
              ScreenOrientation = ScreenOrientation.Portrait, ResizeableActivity = false)]
    class AccountActivity : BestBaseActivity
    {
        [MapControl(Resource.Id.backBtnInner)]
        ImageView backButton;
        [MapControl(Resource.Id.favoritesLine)]
        LinearLayout favoritesLine;
        [MapControl(Resource.Id.favoritesText)]
        TextView favoritesText;
        [MapControl(Resource.Id.notificationLine)]
        LinearLayout notificationLine;
        [MapControl(Resource.Id.notificationsText)]
        TextView notificationsText;
        [MapControl(Resource.Id.settingsLine)]
        LinearLayout settingsLine;
        [MapControl(Resource.Id.settingsText)]
        TextView settingsText;
        [MapControl(Resource.Id.signOutLine)]
        LinearLayout signOutLine;
        [MapControl(Resource.Id.signOutText)]
        TextView signOutText;

        protected override int LayoutResource => Resource.Layout.layoutAccount;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The container must have IProfileMenusService registered, or Get throws
            // InvalidOperationException.
            var menus = MPDCContainer.Instance.Get<IProfileMenusService>().GetProfileMenus();
            // First throws when no menu has the id, so the service must supply ids 1 to 4.
            favoritesText.Text = menus.First(x => x.Id == 1).MenuName;
            notificationsText.Text = menus.First(x => x.Id == 2).MenuName;
            settingsText.Text = menus.First(x => x.Id == 3).MenuName;
            signOutText.Text = menus.First(x => x.Id == 4).MenuName;

            favoritesLine.Click += (s, e) => Open(typeof(FavoritesActivity));
            notificationLine.Click += (s, e) => Open(typeof(NotificationSettingsActivity));
            settingsLine.Click += (s, e) => Open(typeof(ChangePasswordAndNumberActivity));
            // Signing out also finishes this screen; the Firebase session is cleared before
            // Finish.
            signOutLine.Click += (s, e) =>
            {
                FirebaseAuth.Instance.SignOut();
                Finish();
            };
            backButton.Click += (s, e) => Finish();
        }

        /// <summary>
        /// Starts the screen on top without finishing this one, so going back returns here.
        /// </summary>
        private void Open(Type activity)
        {
            StartActivity(new Intent(this, activity));
        }
    }
}
