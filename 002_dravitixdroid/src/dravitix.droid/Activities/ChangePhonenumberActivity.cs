/*
 * Shows a phone number field and reports back to its caller: the change button returns Result.Ok,
 * while the back icon and system back return Result.Canceled.
 */
using System;
using Android.App;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Widget;
using DraviTix.Core.Translations;
using DraviTix.Droid.Attributes;

namespace DraviTix.Droid.Activities
{
	[Activity(Label = "ChangePhonenumberActivity", ResizeableActivity = false)]
	class ChangePhonenumberActivity : BestBaseActivity
	{
		#region Fields
		protected override int LayoutResource => Resource.Layout.activity_change_phonenumber;
		[MapControl(Resource.Id.phonenumberInput)]
		TextInputLayout phonenumberInput;
		[MapControl(Resource.Id.changePhonenumberButton)]
		Button changePhonenumberButton;
		[MapControl(Resource.Id.backButton)]
		ImageView backButton;
		#endregion
		#region Lifecycle
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			backButton.Click += (s, e) =>
			{
				SetResult(Result.Canceled);
				Finish();
			};
			// Hint and button text come from Words, so they follow the current language.
			phonenumberInput.Hint = Words.PhoneNumber;
			changePhonenumberButton.Text = Words.ChangeNumber;
			changePhonenumberButton.Click += ChangePhonenumberButton_Click;
		}
		public override void OnBackPressed()
		{
			SetResult(Result.Canceled);
			Finish();
		}
		#endregion
		#region Function
		async void ChangePhonenumberButton_Click(object sender, EventArgs e)
		{
			// Result.Ok makes the calling ChangePasswordAndNumberActivity finish as well.
			SetResult(Result.Ok);
			Finish();
		}
		#endregion
	}
}
