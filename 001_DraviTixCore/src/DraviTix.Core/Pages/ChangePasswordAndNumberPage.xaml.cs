/*
 * Shows two localized options and raises ChangePasswordClick or ChangeNumberClick when the user
 * taps the matching label, layout or icon; the page does nothing else with the tap, so a
 * subscriber must handle what follows.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraviTix.Core.Translations;

namespace DraviTix.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangePasswordAndNumberPage : ContentPage
    {
        public event EventHandler ChangePasswordClick;
        public event EventHandler ChangeNumberClick;

        public ChangePasswordAndNumberPage ()
        {
            InitializeComponent();
            // The texts are read once here, so a later language change does not update these
            // labels.
            changePasswordLabel.Text = Words.ChangePassword;
            changeNumberLabel.Text = Words.ChangeNumber;
            var tapChangePassword = new TapGestureRecognizer();
            tapChangePassword.Tapped += (s, e) => {

                ChangePasswordClick?.Invoke(s, e);
            };
            var tapChangeNumber = new TapGestureRecognizer();
            tapChangeNumber.Tapped += (s, e) => {
                ChangeNumberClick?.Invoke(s, e);
            };
            // One recognizer instance is shared by three views, so a tap on any of them raises the
            // same event, with the tapped view passed on as the sender.
            changePasswordLabel.GestureRecognizers.Add(tapChangePassword);
            changePasswordLayout.GestureRecognizers.Add(tapChangePassword);
            passwordIcon.GestureRecognizers.Add(tapChangePassword);
            changeNumberLabel.GestureRecognizers.Add(tapChangeNumber);
            changeNumberLayout.GestureRecognizers.Add(tapChangeNumber);
            phonenumberIcon.GestureRecognizers.Add(tapChangeNumber);
        }
    }
}
