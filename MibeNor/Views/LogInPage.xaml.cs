/*
 * Runs the sign-in screen. Entering both fields and pressing the button or finishing the password
 * entry calls TryLogIn. It checks the credentials, shows a progress bar and asks LogInManager to
 * log in. A failure hides the bar and sends the response to ManageLoginResponse. A success loads
 * all stores and the user settings, stores or clears the remembered credentials, and pushes
 * MainPage.
 */
using System;
using System.Threading.Tasks;
using MibeNor.Classes;
using MibeNor.Classes.Static;
using MibeNor.CustomViews;
using MibeNor.Enums;
using MibeNor.Extensions;
using MibeNor.Helpers;
using MibeNor.Interfaces;
using MibeNor.Resources;
using MibeNor.Views.Recovery;
using MibeNor.Views.SignUp;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MibeNor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LogInPage : MyContentPage
    {
        public LogInPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        #region EVENTS
        private void LblRememberMe_OnTapped(object sender, EventArgs e)
        {
            // Only the flag changes here; SaveUserData reads it after a successful login to decide
            // whether credentials are kept.
            ViewModel.RememberMe = !ViewModel.RememberMe;
        }

        private void LblForgotPass_OnTapped(object sender, EventArgs e)
        {
            Navigation.PushAsync(new AccountRecoveryPageStep1());
        }

        private void EntryUserName_OnCompleted(object sender, EventArgs e)
        {
            // Finishing the user name moves focus to the password entry, whose own Completed event
            // then attempts the login.
            EntrPass.Focus();
        }

        private void EntryPassword_OnCompleted(object sender, EventArgs e)
        {
            TryLogIn();
        }

        private void Btn_OnClicked(object sender, EventArgs e)
        {
            TryLogIn();
        }
        #endregion

        #region METHODS

        #region HELPER METHODS
        private async void TryLogIn()
        {
            // Only null or empty values are rejected; a whitespace-only name or password still
            // goes to LogInManager.
            if (string.IsNullOrEmpty(ViewModel.UserName) || string.IsNullOrEmpty(ViewModel.Password))
            {
                await this.ShowErrorMessage(AppStrings.FillAllFields);
                return;
            }

            await this.ShowProgressBar(true, true, AppStrings.LoggingIn);

            var res = await LogInManager.TryLogIn(ViewModel.UserName, ViewModel.Password);
            if (res != LogInManagerResponse.Success)
            {
                // On failure the bar is hidden here. On success it stays up until
                // NavigateToMainPage has pushed MainPage.
                await this.ShowProgressBar(false);

                await ManageLoginResponse(res);
                return;
            }
            
            await this.GetAllStores();

            var settingsResponse = await UserTools.GetSettings();
            // A settings error leaves Settings.ImagesUrl at its previous value and does not stop
            // the login.
            if (string.IsNullOrWhiteSpace(settingsResponse.ErrorContext))
            {
                Settings.ImagesUrl = settingsResponse.Settings.ImageModelLocation;
            }

            SaveUserData();
            NavigateToMainPage();
        }

        private async Task ManageLoginResponse(LogInManagerResponse response)
        {
            if (response == LogInManagerResponse.AccountIsNotActivated)
            {
                // The phone validation page opens only if the user picks Activate; Cancel leaves
                // the user on this page.
                if (await this.ShowAlertWithResponse
                          (AppStrings.AccountNotActivatedMsg, AppStrings.AccountNotActivatedHeader, AppStrings.Activate, AppStrings.Cancel))
                    await Navigation.PushAsync(new PhoneValidationPage(false));
            }
            else
            await this.ManageBaseLogInManagerResponse(response);
        }


        private void SaveUserData()
        {
            var rememberMe = ViewModel.RememberMe;
            Settings.RememberMe = rememberMe;
            // With RememberMe off, both stored values are overwritten with empty strings. The
            // saved password is passed through EncodeString first.
            Settings.UserName = rememberMe ? ViewModel.UserName : string.Empty;
            Settings.Password = rememberMe ? ViewModel.Password.EncodeString() : string.Empty;
        }

        private void AddTagToAppConstants(string tag)
        {
            var array = Constants.SubscriptionTags;
            // Array.Resize makes a new, longer array, so it has to be assigned back to
            // Constants.SubscriptionTags. For example, two tags become three, with the new tag
            // last.
            Array.Resize(ref array, array.Length + 1);
            array[array.Length - 1] = tag;
            Constants.SubscriptionTags = array;
        }

        private INotificationManager GetNotificationManager()
        {
            return DependencyService.Get<INotificationManager>();
        }

        private async void NavigateToMainPage()
        {
            await Navigation.PushAsync(new MainPage());
            await this.ShowProgressBar(false);
        }
        #endregion

        private void ImgGarsalin_OnTapped(object sender, EventArgs e)
        {
            // Opens the constant web address through Device.OpenUri, outside this app's navigation
            // stack.
            Device.OpenUri(new Uri(Constants.GarsalinWebAddress));
        }
        #endregion
    }
}
