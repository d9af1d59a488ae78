/*
 * Acts as the app's start page. When it first appears and a saved login can be tried, it logs in,
 * caches the store list and image location, and then routes the user. A pending push notification
 * can send the user straight to the loyalty or offers page, with the main page placed beneath it.
 * Otherwise the page registers push tags and opens the main page. A failed login, or the login
 * button, leads to the login page, and the register button starts phone validation.
 */
using MibeNor.Classes.Common;
using MibeNor.Classes.Static;
using MibeNor.Classes.UserToolsResponses;
using MibeNor.CustomViews;
using MibeNor.Enums;
using MibeNor.Helpers;
using MibeNor.Interfaces;
using MibeNor.Resources;
using MibeNor.ViewModels;
using MibeNor.Views.Offers;
using MibeNor.Views.SignUp;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MibeNor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreLogInPage : MyContentPage
    {
        /// <summary>
        /// Payload passed in at construction. Only the Android path reads it, and its "InAppUrl"
        /// entry picks the page to open.
        /// </summary>
        private readonly Dictionary<string, object> NotificationParameters;

        public PreLogInPage(Dictionary<string, object> notificationParameters)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            NotificationParameters = notificationParameters;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The page can appear again when pages above it are popped, so this flag stops login
            // and routing from running more than once per instance.
            if (IsPageLoaded)
            {
                return;
            }

            if (LogInManager.CanTryToLogIn)
            {
                TryUserLogIn();
            }

            // TryUserLogIn is async void, so this line runs once that method reaches its first
            // await, not after the login finishes.
            IsPageLoaded = true;
        }

        private void LogIn_OnClicked(object sender, EventArgs e) => NavigateToLoginPage();

        private void Register_OnClicked(object sender, EventArgs e) => Navigation.PushAsync(new PhoneValidationPage(true));

        private async void TryUserLogIn()
        {
            // The view model shows this flag during the attempt. It is cleared below only on the
            // failure path.
            ViewModel.IsTryingToLogin = true;

            var loginStatus = await LogInManager.TryLogIn();
            if (loginStatus != LogInManagerResponse.Success)
            {
                NavigateToLoginPage();
                ViewModel.IsTryingToLogin = false;
                return;
            }

            StoreResponse storesResponse = await UserTools.GetAllStores();
            // When the response carries no stores, the previously cached list is kept.
            if (storesResponse.ApiStores != null)
            {
                LogInManager.AllStores = storesResponse.ApiStores;
            }

            SettingsResponse settingsResponse = await UserTools.GetSettings();
            // A blank ErrorContext means success; otherwise the image location keeps its earlier
            // value.
            if (String.IsNullOrWhiteSpace(settingsResponse.ErrorContext))
            {
                MibeNor.Helpers.Settings.ImagesUrl = settingsResponse.Settings.ImageModelLocation;
            }

            #region Azure Notifications Tags
            if (DeviceHelper.IsAndroid)
            {
                if (NotificationParameters?.Count > 0)
                {
                    bool shouldUpdateNavigationStack = false;
                    var notificationValue = (string)NotificationParameters["InAppUrl"];
                    if (notificationValue == "LOYALTY")
                    {
                        await Navigation.PushAsync(new LoyaltyPage());
                        shouldUpdateNavigationStack = true;
                    }
                    else if (notificationValue == "OFFERS")
                    {
                        await Navigation.PushAsync(new OffersTabbedPage());
                        shouldUpdateNavigationStack = true;
                    }

                    // Only "LOYALTY" or "OFFERS" opens a page. Any other value falls through to
                    // tag registration and the main page.
                    if (shouldUpdateNavigationStack)
                    {
                        // Last() is the page just pushed, so a stack of [this page, LoyaltyPage]
                        // becomes [this page, MainPage, LoyaltyPage]. Returning here skips tag
                        // registration.
                        AddMainPageBeforeActivePage();
                        return;
                    }
                }
            }
            else
            {
                // On other platforms the notification comes from a platform service instead of the
                // constructor parameters.
                IRemoteNotificationProvider provider = DependencyService.Get<IRemoteNotificationProvider>();
                AzureNotification azureNotification = provider.GetPendingNotification();
                if (azureNotification != null)
                {
                    bool shouldUpdateNavigationStack = false;
                    // A public link takes priority. It opens outside the app if it parses as an
                    // absolute URI, no page is pushed, and the flow continues to the main page.
                    if (!String.IsNullOrWhiteSpace(azureNotification.PublicUrl))
                    {
                        if (Uri.TryCreate(azureNotification.PublicUrl, UriKind.Absolute, out var publicUri))
                            Device.OpenUri(publicUri);
                    }
                    else
                    {
                        if (azureNotification.InAppUrl == "LOYALTY")
                        {
                            await Navigation.PushAsync(new LoyaltyPage());
                            shouldUpdateNavigationStack = true;
                        }
                        else if (azureNotification.InAppUrl == "OFFERS")
                        {
                            await Navigation.PushAsync(new OffersTabbedPage());
                            shouldUpdateNavigationStack = true;
                        }
                    }

                    // The notification is cleared whether or not it led anywhere, so it is not
                    // handled again.
                    provider.ClearPendingNotification();
                    if (shouldUpdateNavigationStack)
                    {
                        AddMainPageBeforeActivePage();
                        return;
                    }
                }     
            }
            #endregion

            // Reached only when no notification page was opened. Registration finishes before the
            // main page is pushed.
            using(PushNotificationsTagsManager manager = PushNotificationsTagsManager.Instance)
            {
                await manager.RegisterToPushNotificationsTags();
            }


            NavigateToMainPage();

        }

        private void NavigateToLoginPage() => Navigation.PushAsync(new LogInPage());

        private void NavigateToMainPage() => Navigation.PushAsync(new MainPage());

        // Used when coming from a push notification. We want the main page when user hits navigation bar back button
        private void AddMainPageBeforeActivePage() => Navigation.InsertPageBefore(new MainPage(), Navigation.NavigationStack.Last());

        /// <summary>
        /// Opens the fixed web address with the device's external handler.
        /// </summary>
        private void ImgGarsalin_OnTapped(object sender, EventArgs e) => Device.OpenUri(new System.Uri(Constants.GarsalinWebAddress));
    }
}
