/*
 * Shows the Xamarin.Forms ChangePasswordAndNumberPage as a native fragment and sends its two click
 * events to the password and phone number activities. When either child returns Result.Ok, this
 * screen finishes as well, so a completed change takes the user back past it.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using DraviTix.Core.Pages;
using DraviTix.Droid.Attributes;
using Xamarin.Forms.Platform.Android;

namespace DraviTix.Droid.Activities
{
	[Activity(Label = "ChangePasswordAndNumberActivity", ResizeableActivity = false)]
	class ChangePasswordAndNumberActivity : BestBaseActivity
	{
		#region Fields
		protected override int LayoutResource => Resource.Layout.activity_change_password_and_number;
		[MapControl(Resource.Id.backBtnInner)]
		ImageView backBtnInner;
		#endregion
		#region Lifecycle
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			var page = new ChangePasswordAndNumberPage();
			page.ChangeNumberClick += ChangePhoneNumberClick;
			page.ChangePasswordClick += ChangePasswordClick;
			backBtnInner.Click += (s, e) =>
			 {
				 Finish();
			 };

			// CreateSupportFragment wraps the Forms page so a support fragment transaction can
			// place it in rootFrame.
			SupportFragmentManager.BeginTransaction().Replace(Resource.Id.rootFrame, page.CreateSupportFragment(this)).Commit();
		}
		#endregion
		#region Functions
		void ChangePasswordClick(object sender, EventArgs e)
		{
			Intent intent = new Intent(this, typeof(ChangePasswordActivity));
			// Request codes 1 and 2 only tell the launches apart; OnActivityResult looks at the
			// result code alone.
			StartActivityForResult(intent, 1);
		}
		void ChangePhoneNumberClick(object sender, EventArgs e)
		{
			Intent intent = new Intent(this, typeof(ChangePhonenumberActivity));
			StartActivityForResult(intent, 2);
		}
		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			if (resultCode == Result.Ok)
			{
				Finish();
			}
		}
		#endregion
	}
}
