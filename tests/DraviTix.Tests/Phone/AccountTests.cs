/*
 * Drives the Android app on the test phone through the account screens: the profile menu in a
 * chosen language, notification switches whose topics stay subscribed across a restart, the
 * password and number screens, and signing out. P taps controls by id or by quoted text, reads the
 * screen as text and records toasts and service calls in P.Log. Top, from Drive, is compared with
 * activity names. Each test starts the phone itself, through OpenAccount or MainScreen, instead of
 * in the constructor.
 */
using System.Linq;
using Xunit;
using static DraviTix.Tests.Phone.Drive;
using P = Android.Device.Phone;

namespace DraviTix.Tests.Phone
{
    [Collection("Device")]
    public class AccountTests
    {
        readonly Device device;

        public AccountTests(Device device)
        {
            // There is no Start here, because each test's own StartPhone call decides whether the
            // data is kept.
            this.device = device;
        }

        // From the start (intro, or straight through loading when the data is kept) to the menu's account entry.
        void OpenAccount(bool keepData = false)
        {
            device.StartPhone(keepData);
            if (!keepData)
                FinishIntro();
            P.Tap("toolbarMenuButton");
            P.Tap("loginButton");
        }

        [Fact]
        public void TheAccountShowsTheProfileMenuInTheCurrentLanguageAndEachEntryOpensItsScreen()
        {
            MainScreen(device);
            P.Tap("toolbarMenuButton");
            // Spinner position 2 switches the app to Russian, as the account labels checked below
            // show.
            P.Select("languageSpinner", 2);
            P.Tap("toolbarMenuButton");
            P.Tap("loginButton");

            var screen = P.Screen();
            Assert.StartsWith("AccountActivity", screen);
            Assert.Contains("#favoritesText \"Избранное\"", screen);
            Assert.Contains("#notificationsText \"Уведомления\"", screen);
            Assert.Contains("#settingsText \"Изменить пароль\"", screen);
            Assert.Contains("#signOutText \"Выйти\"", screen);
            // Each entry must open its activity, and Back must return to the account, so one loop
            // covers all three lines.
            foreach (var (line, activity) in new[] { ("notificationLine", "NotificationSettingsActivity"),
                ("settingsLine", "ChangePasswordAndNumberActivity"), ("favoritesLine", "FavoritesActivity") })
            {
                P.Tap(line);
                Assert.Equal(activity, Top);
                P.Back();
                Assert.Equal("AccountActivity", Top);
            }
            P.Tap("backBtnInner");
            Assert.Equal("MenuActivity", Top);
        }

        [Fact]
        public void NotificationSwitchesSubscribeAndUnsubscribeTopicsAndShowTheirStateAfterARestart()
        {
            OpenAccount();
            P.Tap("notificationLine");
            // A quoted string taps the row showing that label; the second Festivals tap gives the
            // fourth entry, an unsubscribe.
            P.Tap("\"Festivals\"");
            P.Tap("\"Blog\"");
            P.Tap("\"Sport\"");
            P.Tap("\"Festivals\"");
            Assert.Equal(new[] { "messaging: subscribe to festivals", "messaging: subscribe to blog",
                "messaging: subscribe to sport", "messaging: unsubscribe from festivals" }, P.Log);

            // The restart keeps the data folder, so the switch states must come from storage;
            // StartPhone clears the log, so Last below is this run's entry.
            OpenAccount(keepData: true);
            P.Tap("notificationLine");
            var rows = P.Screen().Split('\n').Select(l => l.Trim()).ToList();
            // The line after a row's label holds its bell image: bellselected for a subscribed
            // topic, bell otherwise.
            string Bell(string title) => rows[rows.IndexOf("Label \"" + title + "\"") + 1];
            Assert.Equal("Image image=bell", Bell("Festivals"));
            Assert.Equal("Image image=bellselected", Bell("Sport"));
            Assert.Equal("Image image=bellselected", Bell("Blog"));
            Assert.Equal("Image image=bell", Bell("World About Us"));
            P.Tap("\"Sport\"");
            Assert.Equal("messaging: unsubscribe from sport", P.Log.Last());
            P.Tap("back");
            Assert.Equal("AccountActivity", Top);
            NoErrors();
        }

        [Fact]
        public void ChangePasswordAndNumberOffersBothChoicesAndANewNumberReturnsToTheAccount()
        {
            OpenAccount();
            P.Tap("settingsLine");
            var screen = P.Screen();
            Assert.Contains("x:changePasswordLabel \"Change password\"", screen);
            Assert.Contains("x:changeNumberLabel \"Change number\"", screen);

            P.Tap("changePasswordLabel");
            Assert.Equal("ChangePasswordActivity", Top);
            P.Back();
            P.Tap("phonenumberIcon");
            Assert.Equal("ChangePhonenumberActivity", Top);
            P.Tap("backButton");
            Assert.Equal("ChangePasswordAndNumberActivity", Top);
            P.Tap("backBtnInner");
            Assert.Equal("AccountActivity", Top);

            P.Tap("settingsLine");
            P.Tap("changeNumberLabel");
            screen = P.Screen();
            Assert.Contains("#phonenumberInput hint=\"Phone number\"", screen);
            Assert.Contains("#changePhonenumberButton \"Change number\"", screen);
            P.Type("phonenumberInput", "555123456");
            // A new number returns to the account, skipping the screen the change was opened from.
            P.Tap("changePhonenumberButton");
            Assert.Equal("AccountActivity", Top);
            NoErrors();
        }

        [Fact]
        public void ThePasswordFieldsSayWhatIsWrongAndAValidPasswordIsRefusedWhileSignedOut()
        {
            OpenAccount();
            P.Tap("settingsLine");
            P.Tap("changePasswordLayout");

            // Gives one entry per TextInputLayout line, either its error text or - when it has
            // none, joined with |, so both fields are checked at once.
            string Errors() => string.Join("|", P.Screen().Split('\n').Where(l => l.Contains("TextInputLayout"))
                .Select(l => l.Contains("error=") ? l.Substring(l.IndexOf("error=")) : "-"));
            P.Tap("changePasswordButton");
            Assert.Equal("error=\"This field is required\"|error=\"This field is required\"", Errors());
            P.Type("passwordInput", "secret7");
            P.Type("repeatePasswordInput", "secret8");
            P.Tap("changePasswordButton");
            Assert.Equal("error=\"The passwords do not match\"|error=\"The passwords do not match\"", Errors());
            P.Type("passwordInput", "abc");
            P.Type("repeatePasswordInput", "abc");
            P.Tap("changePasswordButton");
            Assert.Equal("error=\"The password is too short\"|error=\"The password is too short\"", Errors());
            // No invalid input reaches a service: nothing is logged.
            Assert.Empty(P.Log);

            P.Type("passwordInput", "secret7");
            P.Type("repeatePasswordInput", "secret7");
            P.Tap("changePasswordButton");
            // A valid pair still fails while signed out: a toast is logged, the screen stays and
            // its field errors are gone.
            Assert.Equal(new[] { "toast: Password Could Not Be Changed" }, P.Log);
            Assert.Equal("ChangePasswordActivity", Top);
            Assert.DoesNotContain("error=", P.Screen());
            P.Back();
            Assert.Equal("ChangePasswordAndNumberActivity", Top);
        }

        [Fact]
        public void SigningOutAsksTheAuthServiceAndReturnsToTheMenu()
        {
            OpenAccount();
            P.Tap("signOutLine");
            // Signing out makes exactly one call, logged as an auth entry, and leaves the menu on
            // top.
            Assert.Equal(new[] { "auth: sign out" }, P.Log);
            Assert.Equal("MenuActivity", Top);
        }
    }
}
