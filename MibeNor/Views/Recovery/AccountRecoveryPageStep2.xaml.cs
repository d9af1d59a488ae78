/*
 * Runs the second step of account recovery. When the page appears, it sends an SMS code unless one
 * should not be resent. It then checks the typed code and the two passwords, and once both pass it
 * saves the user record and then the new password through two server calls. The Completed events
 * move focus from code to password to repeat and then submit, while the Unfocused events run the
 * same checks without the expiry prompt. Validation results live as error flags and texts on
 * ViewModel, and closing the confirmation popup returns navigation to the root.
 */
using System;
using MibeNor.Classes.ApiClasses;
using MibeNor.Classes.Static;
using MibeNor.Extensions;
using MibeNor.Helpers;
using MibeNor.Resources;
using MibeNor.Views.PopupViews;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MibeNor.Views.Recovery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountRecoveryPageStep2
    {
        internal AccountRecoveryPageStep2(string phone, string iso, B2B user, string userName)
        {
            // The arguments are stored on ViewModel after InitializeComponent, and every later
            // handler reads them from there; a null user means no code is sent on appearing.
            InitializeComponent();

            ViewModel.B2BUser = user;
            ViewModel.UserPhone = phone;
            ViewModel.UserCountryIso = iso;
            ViewModel.SelectedUserName = userName;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // This runs on every appearance, so CodeGenerator.ShouldSendValidationCode decides
            // whether another SMS goes out.
            if (ViewModel.B2BUser != null) {
                SendActivationCode();
            }
        }

        private void EntryCode_OnCompleted(object sender, EventArgs e)
        {
            EntryPassword.Focus();
        }

        private void EntryPassword_OnCompleted(object sender, EventArgs e)
        {
            EntryRepeatPassword.Focus();
        }

        private void EntryRepeatPassword_OnCompleted(object sender, EventArgs e)
        {
            RetrieveAccount();
        }

        private async void EntryCode_OnUnfocused(object sender, FocusEventArgs e)
        {
            await CheckCode(false);
        }

        private void EntryPassword_OnUnfocused(object sender, FocusEventArgs e)
        {
            CheckPassword();
        }

        private void EntryRepeatPassword_OnUnfocused(object sender, FocusEventArgs e)
        {
            CheckPassword();
        }

        private void BtnRetrieveAccount_OnClicked(object sender, EventArgs e)
        {
            RetrieveAccount();
        }

        private void Pop_OnDisappearing(object sender, EventArgs e)
        {
            Navigation.PopToRootAsync();
        }

        private async void SendActivationCode()
        {
            if (CodeGenerator.ShouldSendValidationCode(ViewModel.UserPhone)) {
                string code = CodeGenerator.GetCode(ViewModel.UserPhone);
                // The SMS API result is passed back to CodeGenerator along with the code it
                // generated for this phone.
                CodeGenerator.AddApiResponse(await UserTools.SendRegistrationCodeOverSms(ViewModel.UserPhone, ViewModel.UserCountryIso, code));
            } else {
                // When no new code is sent, the instructions tell the user to use the code already
                // received.
                ViewModel.InstructionsText = AppStrings.AccountRecoveryStep2ExistingCode;
            }
        }

        private async void RetrieveAccount()
        {
            // Both code and password errors are shown before returning, so the user sees every
            // problem at once.
            if(!await AreAllEntriesFilled()) {
                return;
            }

            await this.ShowProgressBar(true);

            string userName = ViewModel.SelectedUserName;
            string pass = ViewModel.SelectedPassword;
            // The user object is changed and saved before the password call, so a failed password
            // update leaves the new user name and activation flag already stored.
            ViewModel.B2BUser.UserName365 = userName;
            ViewModel.B2BUser.AccountNotActivated = false;

            var res = await UserTools.UpdateB2BUser(ViewModel.B2BUser);
            if (!res.IsSuccess) {
                // Show error message
                await this.ShowProgressBar(false);
                await this.ShowErrorMessage(AppStrings.SomethingWentWrong);
                return;
            }

            // The password is set by customer code and user name, after the record update has
            // succeeded.
            res = await UserTools.UpdateB2BPassword(ViewModel.B2BUser.CustomerCode365, userName, pass);
            await this.ShowProgressBar(false);
            if (!res.IsSuccess) {
                await this.ShowErrorMessage(res.ErrorContext, res.ErrorTitle);
                return;
            }

            var popup = new ConfirmAccountRecoveryPopup();
            // Closing the confirmation popup pops the whole stack back to the root page.
            popup.OnDisappearing += Pop_OnDisappearing;
            await PopupNavigation.Instance.PushAsync(popup);
        }

        private async System.Threading.Tasks.Task<bool> AreAllEntriesFilled()
        {
            // Both checks run before the results are combined, so each sets its own error flags
            // even when the other fails.
            var codeIsInserted = await CheckCode(true);
            var passwordIsInserted = CheckPassword();

            return codeIsInserted && passwordIsInserted;
        }

        private async System.Threading.Tasks.Task<bool> CheckCode(bool showErrorMessage)
        {
            if (string.IsNullOrWhiteSpace(ViewModel.SelectedActivationCode)) {
                ViewModel.IncorrectCodeText = AppStrings.CodeEmpty;
                ViewModel.HasIncorrectCode = true;
                return false;
            }

            // The typed code must equal the stored Settings.ValidationCode exactly, with no
            // trimming or case folding.
            if (Settings.ValidationCode != ViewModel.SelectedActivationCode) {
                ViewModel.IncorrectCodeText = AppStrings.IncorrectActivationCode;
                ViewModel.HasIncorrectCode = true;
                return false;
            }

            // The inline error is cleared before the age check, so a matching but stale code shows
            // no field error and fails only here.
            ViewModel.HasIncorrectCode = false;

            if (!CodeGenerator.IsCodeRecentlyCreated(ViewModel.UserPhone)) {
                if (showErrorMessage) {
                    // The expiry alert appears only on submit; if it returns true, the page pops
                    // back.
                    if (await this.ShowAlertWithResponse(AppStrings.CodeExpired, null, AppStrings.ResendCode, AppStrings.OK)) {
                        await Navigation.PopAsync();
                    }
                }

                return false;
            }

            return true;
        }

        private bool CheckPassword()
        {
            var password = ViewModel.SelectedPassword;
            var passwordRepeat = ViewModel.SelectedPasswordRepeat;

            if (string.IsNullOrEmpty(password)) {
                ViewModel.IncorrectPasswordText = AppStrings.PasswordEmpty;
                ViewModel.HasIncorrectPassword = true;
                return false;
            }

            // For example, "abc12" has length 5 and is rejected as too short.
            if (password.Length < 6) {
                ViewModel.IncorrectPasswordText = AppStrings.PasswordTooShort;
                ViewModel.HasIncorrectPassword = true;
                return false;
            }

            // The first field's flag is cleared before the repeat is checked, so each field keeps
            // its own error state.
            ViewModel.HasIncorrectPassword = false;

            if (string.IsNullOrEmpty(passwordRepeat)) {
                ViewModel.IncorrectSecondPasswordText = AppStrings.PasswordEmpty;
                ViewModel.HasIncorrectSecondPassword = true;
                return false;
            }

            if (password != passwordRepeat) {
                ViewModel.IncorrectSecondPasswordText = AppStrings.PasswordsDontMatch;
                ViewModel.HasIncorrectSecondPassword = true;
                return false;
            }

            ViewModel.HasIncorrectSecondPassword = false;

            return true;
        }
    }
}
