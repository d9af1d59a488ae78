/*
 * Runs the sign-up screen: tap handlers toggle view-model flags or move focus between entries, and
 * the register button either registers a new customer or completes an existing one as a B2B user.
 * Both paths run the same field and connectivity checks, prefix the phone with the selected
 * dialling code, then call UserTools steps in order, stopping at the first failed response to show
 * its error. After success the credentials go into Settings and TryLogin signs in, loads stores
 * and settings and opens MainPage. In the new-customer path, a phone that has not been validated
 * goes to PhoneValidationPage instead.
 */
using System;
using MibeNor.CustomViews;
using MibeNor.Extensions;
using MibeNor.Resources;
using MibeNor.Classes.Static;
using MibeNor.Classes.UserToolsResponses;
using MibeNor.Enums;
using MibeNor.Helpers;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using MibeNor.Classes.ApiClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MibeNor.Views.SignUp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SignUpPage : MyContentPage
	{
		/// <summary>
		/// Set only through the second constructor, or the third by chaining; the parameterless
		/// constructor leaves it false. It decides whether Register logs in directly or opens phone
		/// validation, and its negation is passed to RegisterCustomer.
		/// </summary>
		private readonly bool TelephoneHasBeenValidated;

		public SignUpPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Chains to the parameterless constructor so InitializeComponent runs before the phone
		/// fields are copied into the view model.
		/// </summary>
		public SignUpPage(bool phoneHasBeenValidated, string existingPhoneNumber, string countryIso2, string selectedPhoneCode) : this()
		{
			TelephoneHasBeenValidated = phoneHasBeenValidated;
			ViewModel.Telephone = existingPhoneNumber;
			ViewModel.CountryIso2 = countryIso2;
			ViewModel.PhoneCode = selectedPhoneCode;
		}

		/// <summary>
		/// Always marks the phone as validated, then loads the existing customer into the view
		/// model.
		/// </summary>
		public SignUpPage(Customer existingCustomer, string existingPhoneNumber, string countryIso2, string selectedPhoneCode) : this(true, existingPhoneNumber, countryIso2,
			selectedPhoneCode)
		{
			ViewModel.InitExistingCustomer(existingCustomer);
		}

		/// <summary>
		/// Returning true consumes the hardware back press, so the page pops only through
		/// NavigateBack, after any confirmation.
		/// </summary>
		protected override bool OnBackButtonPressed()
		{
			NavigateBack(false, true);
			return true;
		}

		private void DatePicker_OnTapped(object sender, EventArgs e)
		{
			DatePickerBday.Focus();
		}

		private void RadioMale_OnTapped(object sender, EventArgs e)
		{
			ViewModel.SelectGender(true);
		}

		private void RadioFemale_OnTapped(object sender, EventArgs e)
		{
			ViewModel.SelectGender(false);
		}

		private void InterestedForMenShoes_OnTapped(object sender, EventArgs e)
		{
			ViewModel.InterestedForMenShoes = !ViewModel.InterestedForMenShoes;
		}

		private void InterestedForWomenShoes_OnTapped(object sender, EventArgs e)
		{
			ViewModel.InterestedForWomenShoes = !ViewModel.InterestedForWomenShoes;
		}

		private void InterestedForKidsShoes_OnTapped(object sender, EventArgs e)
		{
			ViewModel.InterestedForKidsShoes = !ViewModel.InterestedForKidsShoes;
		}

		private void OptInMail_OnTapped(object sender, EventArgs e)
		{
			ViewModel.AcceptedOptInEmail = !ViewModel.AcceptedOptInEmail;
		}

		private void OptInSms_OnTapped(object sender, EventArgs e)
		{
			ViewModel.AcceptedOptInSms = !ViewModel.AcceptedOptInSms;
		}

		private void TermsAndConditions_OnTapped(object sender, EventArgs e)
		{
			Navigation.PushAsync(new PrivacyPolicyPage());
		}
		
		private void Name_OnCompleted(object sender, EventArgs e)
		{
			EntrSname.Focus();
		}

		private void Sname_OnCompleted(object sender, EventArgs e)
		{
			EntrPassword.Focus();
		}

		private void Password_OnCompleted(object sender, EventArgs e)
		{
			EntrEmail.Focus();
		}

		/// <summary>
		/// Terms must be accepted before any validation runs. A null ViewModel.Customer selects
		/// full registration; otherwise the existing record is updated and given a B2B login.
		/// </summary>
		private async void Register_OnClicked(object sender, EventArgs e)
		{
			if (!ViewModel.AcceptedTermsAndConditions)
			{
				await this.ShowErrorMessage(AppStrings.AcceptTermsAndConditions);
				return;
			}
			
			if (ViewModel.Customer == null)
			{
				Register();
			}
			else
			{
				CreateB2BCustomer();
			}
		}
		
		/// <summary>
		/// With checkForUserInputs, any typed text or a birth date other than DateTime.MinValue
		/// triggers a confirmation, and declining leaves the page in place. toLogInPage pops to the
		/// navigation root instead of one page.
		/// </summary>
		private async void NavigateBack(bool toLogInPage, bool checkForUserInputs)
		{
			if (checkForUserInputs)
			{
				if (!string.IsNullOrWhiteSpace(ViewModel.Telephone) ||
				    !string.IsNullOrWhiteSpace(ViewModel.Password) ||
				    !string.IsNullOrWhiteSpace(ViewModel.Name) ||
				    !string.IsNullOrWhiteSpace(ViewModel.Sname) ||
				    !string.IsNullOrWhiteSpace(ViewModel.Email) ||
				    ViewModel.Bdate != default(DateTime))
				{
					if (!await this.ShowAlertWithResponse(AppStrings.AllDataWillLost, AppStrings.Caution, AppStrings.GoBack, AppStrings.Cancel))
					{
						return;
					}
				}
			}

			if (toLogInPage)
			{
				await Navigation.PopToRootAsync();
			}
			else
			{
				await Navigation.PopAsync();
			}
		}

		private void NavigateToPhoneValidation()
		{
			var phone = ViewModel.Telephone;
			var isoPhoneCode = ViewModel.PhoneCode;
			// The plain password travels to PhoneValidationPage; the first argument is passed as
			// true.
			Navigation.PushAsync(new PhoneValidationPage(true, ViewModel.Password, ViewModel.CountryIso2, phone, isoPhoneCode));
		}
		
		/// <summary>
		/// Async void with no caller awaiting it, so every exit path hides the progress bar itself;
		/// InitPreRegisterValidations already hides it when it fails.
		/// </summary>
		private async void Register()
		{
			await this.ShowProgressBar(true);
			
			if (!await InitPreRegisterValidations())
			{
				return;
			}
			
			var sexString = ViewModel.IsMale ? Constants.ApiGenderMale : Constants.ApiGenderFemale;
			var dayString = "100"; //Users without birth day have the character 100
			var birthDayDate = ViewModel.Bdate;
            if (birthDayDate > ViewModel.MaximumDate || birthDayDate < ViewModel.MinimumDate)
            {
                birthDayDate = DateTime.MinValue; //This is for the users who already are registered and didn't select their birth day.
            }

            var telephone = ViewModel.Telephone;
            var phoneCode = ViewModel.PhoneCode;
            
            // For Cyprus the number is sent without a dialling prefix; every other country gets
            // the selected code prepended when one is set and is not the "-----" placeholder, so
            // "+30" and "6912345678" become "+306912345678".
            if (ViewModel.CountryIso2 == "CY")
            {
                telephone = ViewModel.Telephone;
            }
            else if (!string.IsNullOrWhiteSpace(phoneCode) && phoneCode != "-----" || ViewModel.CountryIso2 == "CY")
            {
                telephone = phoneCode + telephone;
            }
			
			// The raw telephone goes as the first argument, and the prefixed number built above
			// goes separately.
			SuccessResponse res = await UserTools.RegisterCustomer(ViewModel.Telephone,
				ViewModel.Password,
				ViewModel.Name,
				ViewModel.Sname,
				dayString,
				birthDayDate,
				sexString,
				telephone,
				ViewModel.Email, 
				ViewModel.AcceptedOptInEmail,
				ViewModel.AcceptedOptInSms,
				!TelephoneHasBeenValidated,
				ViewModel.InterestedForMenShoes,
				ViewModel.InterestedForWomenShoes,
				ViewModel.InterestedForKidsShoes,
				null,
				ViewModel.CountryIso2);
			
			if (!res.IsSuccess)
			{
				await this.ShowProgressBar(false);
				await this.ShowErrorMessage(res.ErrorContext, res.ErrorTitle);
				return;
			}
			
			// The row id returned by registration identifies the record whose sign-up points are
			// claimed.
			res = await UserTools.ClaimRegistrationLoyaltyPoints(res.TableRowId);

			if (res.IsSuccess)
			{
				// Only a validated phone is logged in at once. The password is stored encoded
				// before TryLogin runs.
				if (TelephoneHasBeenValidated)
				{
					Settings.UserName = ViewModel.Telephone;
					Settings.Password = ViewModel.Password.EncodeString();
					Settings.RememberMe = true;
					await TryLogin();
				}
				else
				{
					NavigateToPhoneValidation();
				}
			}
			else
			{
				await this.ShowErrorMessage(res.ErrorContext, res.ErrorTitle);
			}
			
			await this.ShowProgressBar(false);
		}

		/// <summary>
		/// Fills the view model's existing Customer with form values, saves it, creates its B2B
		/// user and claims sign-up points, stopping at the first failure.
		/// </summary>
		private async void CreateB2BCustomer()
		{
			await this.ShowProgressBar(true);
			
			if (!await InitPreRegisterValidations())
			{
				return;
			}

			var customerToRegister = ViewModel.Customer;
			var telephone = ViewModel.Telephone;
			var phoneCode = ViewModel.PhoneCode;

			if (ViewModel.CountryIso2 == "CY")
			{
                telephone = ViewModel.Telephone;
			}
			else if (!string.IsNullOrWhiteSpace(phoneCode) && phoneCode != "-----" || ViewModel.CountryIso2 == "CY")
			{
				telephone = phoneCode + telephone;
			}
			
			string birthDayString;
			var birthDayDate = ViewModel.Bdate;
			// Drops the time part so the date is sent as a zero-padded year-month-day string with
			// no time.
			birthDayDate = birthDayDate.Date;
			birthDayString = birthDayDate.ToString("yyyy-MM-dd");

			customerToRegister.FirstName = ViewModel.Name;
			customerToRegister.LastName = ViewModel.Sname;
			customerToRegister.DateOfBirth = birthDayString;
			customerToRegister.Gender = ViewModel.IsMale ? Constants.ApiGenderMale : Constants.ApiGenderFemale;
			customerToRegister.Email = ViewModel.Email;
			// Tel1 and Sms both get the same prefixed number.
			customerToRegister.Tel1 = customerToRegister.Sms = telephone;

			customerToRegister.Category1 = ViewModel.Cat1;
			customerToRegister.category_2_code_365 = ViewModel.Cat2;
			
			customerToRegister.OptInEmail = ViewModel.AcceptedOptInEmail;
			customerToRegister.OptInSms = ViewModel.AcceptedOptInSms;
			
			customerToRegister.LoyaltyFactor = ViewModel.LoyaltyFactor;
			customerToRegister.PointsBalance = ViewModel.LoyaltyPoints;
			customerToRegister.DefaultPrice = ViewModel.DefaultPrice;
			
			SuccessResponse res = await UserTools.UpdateCustomer(customerToRegister);
			
			if (!res.IsSuccess)
			{
				await this.ShowProgressBar(false);
				await this.ShowErrorMessage(res.ErrorContext, res.ErrorTitle);
				return;
			}
			// The customer code from the updated record links the new login to it; the unprefixed
			// telephone is used as the user name.
			res = await UserTools.CreateB2BUser(customerToRegister.CustomerCode365, 
				ViewModel.Telephone,
				ViewModel.Password,
				false,
				ViewModel.InterestedForMenShoes,
				ViewModel.InterestedForWomenShoes,
				ViewModel.InterestedForKidsShoes);
			
			if (!res.IsSuccess)
			{
				await this.ShowProgressBar(false);
				await this.ShowErrorMessage(res.ErrorContext, res.ErrorTitle);
				return;
			}
			
			res = await UserTools.ClaimRegistrationLoyaltyPoints(customerToRegister.CustomerCode365);
			
			if (!res.IsSuccess)
			{
				await this.ShowProgressBar(false);
				await this.ShowErrorMessage(res.ErrorContext, res.ErrorTitle);
				return;
			}

			Settings.UserName = ViewModel.Telephone;
			Settings.Password = ViewModel.Password.EncodeString();
			Settings.RememberMe = true;
			// On success TryLogin has already pushed MainPage. On failure the user is returned to
			// the root page, and no credential check is repeated.
			if (await TryLogin())
			{
				await this.ShowProgressBar(false);
				return;
			}
			
			NavigateBack(true, false);
			await this.ShowProgressBar(false);
		}

		/// <summary>
		/// Returns false right after a failed login, before any navigation, without hiding the
		/// progress bar. ImagesUrl changes only when the settings call reports no error; MainPage
		/// is pushed either way.
		/// </summary>
		private async Task<bool> TryLogin()
		{
			await this.ShowProgressBar(true, true);
			if (await LogInManager.TryLogIn() != LogInManagerResponse.Success)
			{
				return false;
			}

			await this.GetAllStores();
			
			SettingsResponse settings = await UserTools.GetSettings();
			if (string.IsNullOrWhiteSpace(settings.ErrorContext))
			{
				Settings.ImagesUrl = settings.Settings.ImageModelLocation;
			}
			
			await Navigation.PushAsync(new MainPage());
			return true;
		}

		/// <summary>
		/// Returns false after hiding the progress bar, so callers can simply return. Input is
		/// checked before connectivity, so invalid fields are flagged even offline.
		/// </summary>
		private async Task<bool> InitPreRegisterValidations()
		{
			if (!CheckAllUserInput())
			{
				await this.ShowProgressBar(false);
				return false;
			}

			if (!DeviceHelper.HasInternetConnection)
			{
				await this.ShowProgressBar(false);
				await this.ShowNoInternet();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Every check runs before the results are combined, unlike a chained &amp;&amp;, so each
		/// field's invalid flag is refreshed on the same tap.
		/// </summary>
		private bool CheckAllUserInput()
		{
			var isNameValid = CheckName();
			var isSnameValid = CheckSname();
			var isPasswordValid = CheckPassword();
			var isEmailValid = CheckEmail();
			var isGenderValid = CheckGender();
			
			return isNameValid && isSnameValid && isPasswordValid && isEmailValid && isGenderValid;
		}

		/// <summary>
		/// Any non-empty password of six or more characters passes: "abcde" fails and "abcdef"
		/// passes.
		/// </summary>
		private bool CheckPassword()
		{
			var password = ViewModel.Password;
            if (string.IsNullOrEmpty(password))
            {
                ViewModel.HasInvalidPassword = true;
                return false;
            }
            if (password.Length < 6)
            {
                ViewModel.HasInvalidPassword = true;
                return false;
            }
            ViewModel.HasInvalidPassword = false;
            return true;
		}

		private bool CheckName()
		{
			if (string.IsNullOrEmpty(ViewModel.Name))
			{
				ViewModel.HasInvalidName = true;
				return false;
			}

			ViewModel.HasInvalidName = false;
			return true;
		}

		private bool CheckSname()
		{
			if (string.IsNullOrEmpty(ViewModel.Sname))
			{
				ViewModel.HasInvalidSname = true;
				return false;
			}

			ViewModel.HasInvalidSname = false;
			return true;
		}		
		
		/// <summary>
		/// Fails only when neither gender flag is set.
		/// </summary>
		private bool CheckGender()
		{
			if (!ViewModel.IsMale && !ViewModel.IsFemale)
			{
				ViewModel.HasInvalidGender = true;
				return false;
			}

			ViewModel.HasInvalidGender = false;
			return true;
		}
		
		private bool CheckEmail()
		{
			var email = ViewModel.Email;
			if (string.IsNullOrEmpty(email))
			{
				ViewModel.HasInvalidEmail = true;
				return false;
			}
			
			var regex = new Regex("^([\\w\\.\\-]+)@([\\w\\-]+)((\\.(\\w){2,})+)$");
			var result = regex.Match(email);
			if (result.Success)
			{
				ViewModel.HasInvalidEmail = false;
			}
			else
			{
				ViewModel.HasInvalidEmail = true;
			}

			return result.Success;
		}
    }
}
