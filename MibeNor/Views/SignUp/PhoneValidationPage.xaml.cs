/*
 * Runs a three-step phone check that leads into sign-up or log-in. Step one looks the number up
 * and may send an SMS code, step two compares the typed code with the stored one, and step three
 * opens the log-in, main or sign-up page. Entry and button handlers start each step, and
 * ShowNextStep reveals the next one only after the current step succeeds. Every step reads and
 * writes the shared ViewModel, whose Customer, set in step one, picks the branches taken in steps
 * two and three.
 */
using System;
using System.ComponentModel;
using MibeNor.Classes.ApiClasses;
using MibeNor.Classes.Common;
using MibeNor.Classes.Static;
using MibeNor.CustomViews;
using MibeNor.Enums;
using MibeNor.Extensions;
using MibeNor.Helpers;
using MibeNor.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MibeNor.Views.SignUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhoneValidationPage : MyContentPage
    {
        /// <summary>
        /// When true, back navigation returns to the navigation root instead of the previous page.
        /// </summary>
        private readonly bool IsSingleTop;
        /// <summary>
        /// Set only by the pre-filled constructor, so the lookup starts by itself on first
        /// appearance.
        /// </summary>
        private bool HaveInitialInfo;

        public PhoneValidationPage(bool goBackToMain)
        {
            InitializeComponent();
            IsSingleTop = goBackToMain;
        }

        /// <summary>
        /// Chains to the first constructor so that InitializeComponent has already run before
        /// ViewModel is given the pre-selected values.
        /// </summary>
        public PhoneValidationPage(bool goBackToMain, string b2bPass, string countryIso, string telPhone, string phoneCode) : this(goBackToMain)
        {
            ViewModel.InitPreselectedUserInfo(b2bPass, countryIso, telPhone, phoneCode);
            HaveInitialInfo = true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The IsPageLoaded guard makes the automatic lookup run once, not again when the page
            // reappears after a pushed page is popped.
            if (IsPageLoaded)
                return;

            if (HaveInitialInfo)
                GetCustomer();

            IsPageLoaded = true;
        }

        protected override bool OnBackButtonPressed()
        {
            NavigateBack();
            
            // Returning true stops the platform's default back handling, so only NavigateBack
            // decides where to go.
            return true;
        }

        private void EntryTelephone_OnCompleted(object sender, EventArgs e)
        {
            GetCustomer();
        }
        
        private void BtnGetCode_OnClicked(object sender, EventArgs e)
        {
            GetCustomer();
        }
        
        private void Entry_OnCompleted(object sender, EventArgs e)
        {
            ValidateCode();
        }
        
        private void BtnValidate_OnClicked(object sender, EventArgs e)
        {
            ValidateCode();
        }

        private void BtnStep3_OnClicked(object sender, EventArgs e)
        {
            FinishProcedure();
        }
        
        /// <summary>
        /// Scrolls a step frame to the middle of the ScrollView when it becomes visible, after a
        /// 250 ms delay.
        /// </summary>
        private void Frame_OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "IsVisible")
                return;

            var v = (View)sender;
            
            if (!v.IsVisible)
                return;
            
            Device.StartTimer(TimeSpan.FromMilliseconds(250), () =>
            {
                ScrollView.ScrollToAsync(v, ScrollToPosition.Center, true);
                // Returning false stops the timer, so the scroll runs once.
                return false;                                           
            });
        }
        
        private async void GetCustomer()
        {
            // Each exit path below sets IsRetrievingCustomer back to false before returning.
            ViewModel.IsRetrievingCustomer = true;
            ViewModel.Customer = null;

            Country country = ViewModel.SelectedCountry;
            
            if (country == null || country.Name == AppStrings.SelectCountry)
            {
                ViewModel.IsRetrievingCustomer = false;
                await this.ShowErrorMessage(AppStrings.PleaseSelectCountry);
                return;
            }

            string telephone = ViewModel.SelectedTelephone;
            
            if (string.IsNullOrEmpty(telephone))
            {
                ViewModel.IsRetrievingCustomer = false;
                await this.ShowErrorMessage(AppStrings.PleaseEnterPhone);
                return;
            }

            string phoneCode = ViewModel.SelectedPhoneCode;
            
            // long.TryParse with default styles rejects letters and values longer than a long can
            // hold, but it accepts a leading sign and surrounding whitespace.
            if (!long.TryParse(telephone, out _))
            {
                ViewModel.IsRetrievingCustomer = false;
                await this.ShowErrorMessage(AppStrings.IncorrectTelephoneFormat);
                return;
            }

            var universalPhone = phoneCode + telephone;
            
            // Tries at most two lookups: first with the code and number joined, for example "30"
            // and "6912345678" give "306912345678", then the bare number. A result with no
            // customer and no error moves on to the second try.
            for (var i = 0; i < 2; i++)
            {
                var checkResult = await UserTools.CheckPhoneNumber(i == 0 ? universalPhone : telephone, country.Iso2);
            
                if (checkResult.Customer != null && checkResult.Customer.Customer != null)
                {
                    if (checkResult.Customer.B2BUser != null)
                    {
                        // A linked log-in that is not yet activated keeps the customer and goes on
                        // to send a code; an activated one ends here with an offer to log in.
                        if (checkResult.Customer.B2BUser.AccountNotActivated)
                        {
                            ViewModel.Customer = checkResult.Customer;
                            break;
                        }

                        ViewModel.IsRetrievingCustomer = false;
                        
                        var accept = await this.ShowAlertWithResponse(AppStrings.PhoneAssociatedWithUser, AppStrings.NoActionsNeeded, AppStrings.LogIn, AppStrings.Cancel);
            
                        if (accept)
                        {
                            var login = new LogInPage();
                            await Navigation.PushAsync(login);
                            login.MoveToRoot();  
                        }

                        return;
                    }
                    
                    // A company customer leaves ViewModel.Customer null, so step three treats the
                    // phone as a new sign-up.
                    if (checkResult.Customer.Customer.IsCompany)
                        break;
                    
                    // A personal customer without a log-in is wrapped with a null B2BUser, which
                    // later sends step three to the pre-filled sign-up branch.
                    ViewModel.Customer = new B2BCustomerClass
                    {
                        Customer = checkResult.Customer.Customer
                    };
                    
                    break;
                }

                if (!string.IsNullOrEmpty(checkResult.ErrorContext))
                {
                    ViewModel.IsRetrievingCustomer = false;
                    await this.ShowErrorMessage(checkResult.ErrorContext);
                    return;
                }
            }

            // When no new code is needed, no SMS is sent and the page still moves on, with the
            // other step-two instructions.
            if (CodeGenerator.ShouldSendValidationCode(universalPhone))
            {
                var code = CodeGenerator.GetCode(universalPhone);

                var response = await UserTools.SendRegistrationCodeOverSms(telephone, country.Iso2, code);
                // The response is handed to CodeGenerator before its success is checked, so failed
                // sends are passed on too.
                CodeGenerator.AddApiResponse(response);

                if (!response.IsSuccess)
                {
                    ViewModel.IsRetrievingCustomer = false;
                    await this.ShowErrorMessage(response.ErrorContext, response.ErrorTitle);
                    return;
                }

                ViewModel.SecondStepInstuctions = AppStrings.PhoneValidationStep2New;
            }
            else
            {
                ViewModel.SecondStepInstuctions = AppStrings.PhoneValidationStep2Old;
            }

            ShowNextStep(ValidationProcedure.Step2);
            ViewModel.IsRetrievingCustomer = false;
        }

        private async void ValidateCode()
        {
            ViewModel.IsValidatingCode = true;
            
            var code = ViewModel.ActivationCode;
        
            if (string.IsNullOrEmpty(code))
            {
                ViewModel.IsValidatingCode = false;
                await this.ShowErrorMessage(AppStrings.PleaseEnterCode);
                return;
            }

            // Exact, case-sensitive comparison against the code kept in Settings.
            if (Settings.ValidationCode != code)
            {
                ViewModel.IsValidatingCode = false;
                await this.ShowErrorMessage(AppStrings.IncorrectCode);
                return;
            }
            
            // A code that matches is still refused when the generator reports that a new code is
            // due for this phone code and number.
            if (CodeGenerator.ShouldSendValidationCode(ViewModel.SelectedPhoneCode, ViewModel.SelectedTelephone))
            {
                ViewModel.IsValidatingCode = false;
                await this.ShowErrorMessage(AppStrings.CodeNotValidAnymore);
                return;
            }

            if (ViewModel.Customer?.B2BUser != null)
            {
                // The not-activated flag is cleared locally before the update call, and the page
                // moves to step three only if the server accepts the update.
                ViewModel.Customer.B2BUser.AccountNotActivated = false;
                var res = await UserTools.UpdateB2BUser(ViewModel.Customer.B2BUser);
                await this.ShowProgressBar(false);
                
                if (!res.IsSuccess)
                {
                    ViewModel.IsValidatingCode = false;
                    await this.ShowErrorMessage(AppStrings.CodeNotValidAnymore);
                    return;
                }
            }
            
            ShowNextStep(ValidationProcedure.Step3);
            ViewModel.IsValidatingCode = false;
        }

        private async void FinishProcedure()
        {
            // Chooses among three outcomes: a linked log-in goes to the log-in or main page, a
            // known customer goes to a pre-filled sign-up page, and anyone else goes to a blank
            // sign-up page.
            if (ViewModel.Customer?.B2BUser != null)
            {
                var pass = ViewModel.B2BPassword;

                // With no password kept from the pre-filled start, the user has to log in by hand.
                if (string.IsNullOrWhiteSpace(pass))
                {
                    var login = new LogInPage();
                    await Navigation.PushAsync(login);
                    login.MoveToRoot();  
                }
                else
                {
                    var response = await UserTools.TryLogIn(ViewModel.Customer.B2BUser.UserName365, pass);

                    if (response.Customer == null)
                    {
                        await Navigation.PopToRootAsync();
                        return;
                    }
                        
                    // Only the error text of the member-types call is checked; any error sends the
                    // user to the root instead of the main page.
                    var allTypes = await UserTools.GetAllLoyaltyMemberTypes();

                    if (!string.IsNullOrEmpty(allTypes.ErrorContext))
                    {
                        await Navigation.PopToRootAsync();
                        return;
                    }
                    
                    LogInManager.Customer = response.Customer.Customer;
                    LogInManager.B2BUser = response.Customer.B2BUser;
                        
                    Settings.RememberMe = true;
                    Settings.UserName = response.Customer.B2BUser.UserName365;
                    // The password is saved encoded, and RememberMe is set so the saved
                    // credentials are kept.
                    Settings.Password = pass.EncodeString();

                    await Navigation.PushAsync(new MainPage(), true);
                }
            }
            else if (ViewModel.Customer?.Customer != null)
            {
                SignUpPage page = null;
                
                // The sign-up page is built in a thread-pool task, and the await makes page
                // non-null before it is pushed.
                await System.Threading.Tasks.Task.Run(() =>
                {
                    page = new SignUpPage(ViewModel.Customer.Customer, ViewModel.SelectedTelephone, ViewModel.SelectedCountry.Iso2, ViewModel.SelectedPhoneCode);
                });
                
                await Navigation.PushAsync(page);
            }
            else
            {
                SignUpPage page = null;
                
                await System.Threading.Tasks.Task.Run(() =>
                {
                    page = new SignUpPage(true, ViewModel.SelectedTelephone, ViewModel.SelectedCountry.Iso2, ViewModel.SelectedPhoneCode);
                });
                
                await Navigation.PushAsync(page); 
            }
        }

        private void NavigateBack()
        {
            // Pop calls are not awaited, so this returns before the navigation finishes.
            if (IsSingleTop)
                Navigation.PopToRootAsync();
            else
                Navigation.PopAsync();
        }

        private void ShowNextStep(ValidationProcedure step)
        {
            ViewModel.ShowNextStep(step);
        }
    }
}
