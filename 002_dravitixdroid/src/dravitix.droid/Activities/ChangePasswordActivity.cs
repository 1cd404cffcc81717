/*
 * Lets the signed-in Firebase user set a new password: both fields are checked locally, then the
 * text goes to UpdatePasswordAsync. On success a toast confirms it and the activity returns
 * Result.Ok, which makes ChangePasswordAndNumberActivity close too. The back icon and system back
 * return Result.Canceled.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Widget;
using Firebase.Auth;
using DraviTix.Core.Translations;
using DraviTix.Droid.Attributes;

namespace DraviTix.Droid.Activities
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait, Label = "ChangePasswordActivity", ResizeableActivity = false)]
	class ChangePasswordActivity : BestBaseActivity
	{
		#region Fields
		protected override int LayoutResource => Resource.Layout.activity_change_password;
		/// <summary>
		/// MapControl fields are bound to views by resource id; OnCreate uses them right after
		/// base.OnCreate, so they are set by then.
		/// </summary>
		[MapControl(Resource.Id.passwordInput)]
		TextInputLayout passwordInput;
		[MapControl(Resource.Id.repeatePasswordInput)]
		TextInputLayout repeatePasswordInput;
		[MapControl(Resource.Id.changePasswordButton)]
		Button changePasswordButton;
		[MapControl(Resource.Id.backButton)]
		ImageView backButton;
		#endregion
		#region Lifecycle
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetTexts();
			changePasswordButton.Click += ChangePasswordButton_Click;

			backButton.Click += (s, e) =>
			{
				SetResult(Result.Canceled);
				Finish();
			};
		}
		#endregion
		#region Function
		void SetTexts()
		{
			changePasswordButton.Text = Words.ChangePassword;
			passwordInput.Hint = Words.Password;
			repeatePasswordInput.Hint = Words.ReEnterPassword;
		}

		async void ChangePasswordButton_Click(object sender, EventArgs e)
		{
			if (ValidateInput())
			{
				var user = FirebaseAuth.Instance.CurrentUser;
				try
				{
					// On any exception the screen stays open and shows a fixed message chosen by
					// current language: English, Georgian, or the third text for any other
					// language.
					await user.UpdatePasswordAsync(passwordInput.EditText.Text);
					Toast.MakeText(this, Core.Translations.Words.ChangePasswordMessage, ToastLength.Short).Show();
					SetResult(Result.Ok);
					Finish();
				}
				catch (Exception)
				{
					Toast.MakeText(this, Core.Translations.WordsOptions.Instance.CurrentLanguage == Core.Translations.Language.English ? "Password Could Not Be Changed" : Core.Translations.WordsOptions.Instance.CurrentLanguage == Core.Translations.Language.Georgian ? "პაროლი ვერ შეიცვალა" : "пароль не изменился", ToastLength.Short).Show();
				}
			}
		}
		bool ValidateInput()
		{
			var valid = false;
			// The non-short-circuit | runs both IsEmpty calls, so each empty field gets its own
			// required error in one pass.
			if (IsEmpty(passwordInput) | IsEmpty(repeatePasswordInput))
			{
				valid = false;
			}
			else if (passwordInput.EditText.Text != repeatePasswordInput.EditText.Text)
			{
				passwordInput.Error = Core.Translations.Words.ReEnteredPasswordError;
				repeatePasswordInput.Error = Core.Translations.Words.ReEnteredPasswordError;
				valid = false;
			}
			else if (passwordInput.EditText.Text.Length < 6 || repeatePasswordInput.EditText.Text.Length < 6)
			{
				passwordInput.Error = Core.Translations.Words.ShortPasswordError;
				repeatePasswordInput.Error = Core.Translations.Words.ShortPasswordError;
				valid = false;
			}
			else
			{
				// Empty error text removes messages left over from an earlier failed attempt.
				passwordInput.Error = "";
				repeatePasswordInput.Error = "";
				valid = true;
			}
			return valid;
		}
		bool IsEmpty(TextInputLayout textInput)
		{
			// Whitespace-only input counts as empty.
			if (string.IsNullOrWhiteSpace(textInput.EditText.Text))
			{
				textInput.Error = Core.Translations.Words.ThisFieldIsRequired;
				return true;
			}
			return false;
		}
		#endregion
		public override void OnBackPressed()
		{
			SetResult(Result.Canceled);
			Finish();
		}
	}
}
