/*
 * Validates the country and phone number entered on the first account-recovery page, then looks
 * the number up, first with the dialling code in front and then without it. A B2B user that is
 * found is stored on the view model and passed to step 2. A customer found without one is offered
 * registration, and a number that matches no one is offered account creation. Pressing the button
 * and completing the entry both run the same routine.
 */
using MibeNor.Classes.Common;
using MibeNor.CustomViews;
using MibeNor.Extensions;
using MibeNor.Resources;
using MibeNor.ViewModels;
using MibeNor.Views.SignUp;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MibeNor.Views.Recovery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountRecoveryPageStep1 : MyContentPage
    {
        public AccountRecoveryPageStep1()
        {
            InitializeComponent();
        }

        private void Entry_OnCompleted(object sender, EventArgs e)
        {
            RecoverCustomer();
        }

        private void BtnRecover_OnClicked(object sender, EventArgs e)
        {
            RecoverCustomer();
        }

        private async void RecoverCustomer()
        {
            // Cleared first so the null check after the lookup loop reflects only this attempt,
            // not a user left from an earlier one.
            ViewModel.B2BUser = null;

            //Locality
            Country country = ViewModel.SelectedCountry;
            if (country == null || country.Name == AppStrings.SelectCountry)
            {
                await this.ShowErrorMessage(AppStrings.PleaseSelectCountry);
                return;
            }

            string telephone = ViewModel.SelectedTelephone;
            if (string.IsNullOrEmpty(telephone))
            {
                await this.ShowErrorMessage(AppStrings.PleaseEnterPhone);
                return;
            }

            string phoneCode = ViewModel.SelectedPhoneCode;

            // Rejects input that does not parse as a whole number. For example, "0412345678"
            // passes, but "041-234" fails.
            if (!long.TryParse(telephone, out _))
            {
                await this.ShowErrorMessage(AppStrings.IncorrectTelephoneFormat);
                return;
            }

            //universal phone
            string universalPhone = phoneCode + telephone;

            // Every return after this point hides the progress bar again.
            await this.ShowProgressBar(true);

            //Try with the full phone number
            for (int n = 0; n < 2; n++)
            {
                // On pass 0 the dialling code plus the number is sent, and on pass 1 the number
                // alone. An error on either pass ends the whole routine.
                MibeNor.Classes.UserToolsResponses.UserResponse res = await MibeNor.Classes.Static.UserTools.CheckPhoneNumber(n == 0 ? universalPhone : telephone, country.Iso2);
                if (!string.IsNullOrWhiteSpace(res.ErrorContext))
                {
                    await this.ShowErrorMessage(res.ErrorContext);
                    await this.ShowProgressBar(false);
                    return;
                }

                if (res.Customer != null && res.Customer.Customer != null)
                {
                    if (res.Customer.B2BUser != null)
                    {
                        ViewModel.B2BUser = res.Customer.B2BUser;
                    }
                    else if (res.Customer.Customer.IsCompany)
                    {
                    }
                    else
                    {
                        //Not B2B - suggest to register
                        if (await this.ShowAlertWithResponse(AppStrings.AccountIsNotB2B, AppStrings.HoldOn, AppStrings.Register, AppStrings.OK))
                        {
                            // Hands the found customer record to sign-up. The page is then removed
                            // so that going back skips this step.
                            await this.Navigation.PushAsync(new SignUpPage(res.Customer.Customer, telephone, country.Iso2, phoneCode));

                            this.Navigation.RemovePage(this);
                        }

                        await this.ShowProgressBar(false);
                        return;
                    }

                    // Stops after the first pass that finds a customer, so the bare number is
                    // tried only when the full one matches nobody.
                    break;
                }
            }

            if (ViewModel.B2BUser == null)
            {
                if (await this.ShowAlertWithResponse(AppStrings.PhoneNotFound, AppStrings.Hmm, AppStrings.CreateAccount, AppStrings.Cancel))
                {
                    await this.Navigation.PushAsync(new SignUpPage(false, telephone, country.Iso2, phoneCode));

                    this.Navigation.RemovePage(this);
                }

                await this.ShowProgressBar(false);
                return;
            }

            // Both the combined number and the bare local number go to step 2 with the matched
            // user.
            await this.Navigation.PushAsync(new AccountRecoveryPageStep2(universalPhone, country.Iso2, ViewModel.B2BUser, telephone));

            await this.ShowProgressBar(false);
        }
    }
}
