/*
 * Drives the app's main menu page. Tap handlers push the loyalty, profile, invoices, offers,
 * contact and privacy pages, and logout clears the stored customer and credentials before it shows
 * the login page. On its first appearance, and only on iOS, the page subscribes to two
 * MessagingCenter messages so that a notification can open a web address or a named page. On
 * Android the back button goes through a platform service that may swallow the press.
 */
using MibeNor.Views.Offers;
using MibeNor.Extensions;
using MibeNor.Interfaces;
using MibeNor.Resources;
using MibeNor.Views;
using MibeNor.Views.Profile;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using C= MibeNor.Classes.Static;
using H = MibeNor.Helpers;

namespace MibeNor.Views
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class MainPage
    {
        public MainPage ()
        {
            InitializeComponent ();

            NavigationPage.SetHasNavigationBar (this, false);
        }

        protected override void OnAppearing ()
        {
            base.OnAppearing ();

            // IsPageLoaded is set only at the end of this method, so the root move and the
            // subscriptions run on the first appearance of this instance, unless other code clears
            // the flag.
            if (IsPageLoaded) return;

            this .MoveToRoot ();

            if (MibeNor.Classes.Static.DeviceHelper.IsiOS)
            {
                MessagingCenter.Subscribe<string> (this, C.Constants.NotificationRequestedWebUrl, (requestedUrl) =>
                {
                    if (string.IsNullOrWhiteSpace (requestedUrl))
                        return;

                    // The string must parse as an absolute URI, because the System.Uri string
                    // constructor rejects relative ones.
                    Device.OpenUri (new System.Uri (requestedUrl));
                });

                MessagingCenter.Subscribe<string> (this, C.Constants.NotificationRequestedPage, async (requestedPage) =>
                {
                    if (string.IsNullOrWhiteSpace (requestedPage))
                        return;

                    // Matching is exact and case-sensitive, and any other value is ignored.
                    if (requestedPage == "LOYALTY")
                        await Navigation.PushAsync (new LoyaltyPage ());
                    else if (requestedPage == "OFFERS")
                        await Navigation.PushAsync (new OffersTabbedPage ());
                });
            }

            IsPageLoaded = true;
        }

        protected override bool OnBackButtonPressed ()
        {
            // Returning true marks the press as handled and keeps the page. The && short-circuits,
            // so the service is resolved and called only on Android.
            if (Device.RuntimePlatform == Device.Android && DependencyService.Get<IBackButtonPressed> ().InterruptBackBehaviour (AppStrings.PressBackAgainToLeave))
            {
                return true;
            }

            return base.OnBackButtonPressed ();
        }

        void Name_OnTapped (object sender, System.EventArgs e)
        {}

        void Loyalty_OnTapped (object sender, System.EventArgs e)
        {
            Navigation.PushAsync (new LoyaltyPage ());
        }

        void Profile_OnTapped (object sender, System.EventArgs e)
        {
             Navigation.PushAsync (new ProfilePage());
        }

        void Invoices_OnTapped (object sender, System.EventArgs e)
        {
             Navigation.PushAsync (new ListInvoicesPage());
        }

        void Offers_OnTapped (object sender, System.EventArgs e)
        {
             Navigation.PushAsync (new OffersTabbedPage());
        }

        void ContactUs_OnTapped (object sender, System.EventArgs e)
        {
            Navigation.PushAsync (new ContactUsPage());
        }

        void PrivacyPolicy_OnTapped (object sender, System.EventArgs e)
        {
             Navigation.PushAsync (new PrivacyPolicyPage());
        }

        async void Logout_OnTapped (object sender, System.EventArgs e)
        {
            var response = await this.ShowAlertWithResponse (AppStrings.AreYouSure, AppStrings.LoggingOut, AppStrings.LogOut, AppStrings.Cancel);

            if (!response) return;

            // The customer is cleared and the saved credentials are reset before any navigation,
            // so the login page starts with no signed-in user.
            C.LogInManager.Customer = null;

            H.Settings.ResetLoginCredentials ();

            var page = new LogInPage ();

            await Navigation.PushAsync (page);

            // This runs after the awaited push, so the login page is already on the navigation
            // stack when MoveToRoot is called on it.
            page.MoveToRoot ();
        }
    }
}
