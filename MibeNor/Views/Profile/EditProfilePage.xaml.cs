/*
 * Saves the edited profile: tap handlers flip the ViewModel's interest and opt-in flags, and
 * Save_OnClicked validates gender and email, requires changed values and a confirmation, then
 * sends the customer and B2B user updates. After both succeed, it reloads both records by
 * CustomerCode365 into LogInManager, reports success and pops the page. Each failure hides the
 * progress bar, shows an error and stops before any later step runs.
 */
using MibeNor.Classes.ApiClasses;
using MibeNor.Classes.Static;
using MibeNor.Classes.UserToolsResponses;
using MibeNor.Extensions;
using MibeNor.Resources;
using Newtonsoft.Json;
using System;
using System.Text.RegularExpressions;
using Xamarin.Forms.Xaml;

namespace MibeNor.Views.Profile
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EditProfilePage
	{
		public EditProfilePage()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Each tap handler only toggles a boolean on the ViewModel, and Save reads these values
		/// when pressed.
		/// </summary>
		void InterestedForMenShoes_OnTapped(object sender, EventArgs e)
		{
			ViewModel.InterestedForMenShoes = !ViewModel.InterestedForMenShoes;
		}

		void InterestedForWomenShoes_OnTapped(object sender, EventArgs e)
		{
			ViewModel.InterestedForWomenShoes = !ViewModel.InterestedForWomenShoes;
		}

		void InterestedForKidsShoes_OnTapped(object sender, EventArgs e)
		{
			ViewModel.InterestedForKidsShoes = !ViewModel.InterestedForKidsShoes;
		}
		void OptInEmail_OnTapped(object sender, EventArgs e)
		{
			ViewModel.AcceptedOptInEmail = !ViewModel.AcceptedOptInEmail;
		}
		void OptInSms_OnTapped(object sender, EventArgs e)
		{
			ViewModel.AcceptedOptInSms = !ViewModel.AcceptedOptInSms;
		}
		async void Save_OnClicked(object sender, EventArgs e)
		{
			// Checks run in the order gender, email, changes, confirmation, and the first that
			// fails returns before the progress bar is shown.
			if (ViewModel.SelectedGender == null || string.IsNullOrWhiteSpace(ViewModel.SelectedGender.GenderCode))
			{
				await this.ShowErrorMessage(AppStrings.InvalidGender);
				return;
			}
			var gender = ViewModel.SelectedGender.GenderCode;
			// Formatted as year-month-day, so 7 March 1990 becomes "1990-03-07".
			var bDate = ViewModel.SelectedBdate.ToString("yyyy-MM-dd");
			if (!CheckEmail(ViewModel.SelectedEmail))
			{
				await this.ShowErrorMessage(AppStrings.InvalidEmail);
				return;
			}
			var email = ViewModel.SelectedEmail;
			if (!ViewModel.AreThereNewValues())
			{
				await this.ShowErrorMessage(AppStrings.NoChanges, AppStrings.Hmm);
				return;
			}
			var alert = await this.ShowAlertWithResponse(AppStrings.SureToUpdateProfile, AppStrings.Caution, AppStrings.Submit,AppStrings.Cancel);
			if (!alert)
			{
				return;
			}
			await this.ShowProgressBar(true);

			// A copy, so the logged-in customer takes the new values only once they are saved.
			var updateCustomer = JsonConvert.DeserializeObject<Customer>(JsonConvert.SerializeObject(LogInManager.Customer));
			updateCustomer.Gender = gender;
			updateCustomer.DateOfBirth =  bDate;
			updateCustomer.Email = email;
			updateCustomer.OptInEmail = ViewModel.AcceptedOptInEmail;
			updateCustomer.OptInSms = ViewModel.AcceptedOptInSms;
			var customerUpdatedResponse = await UserTools.UpdateCustomer(updateCustomer);
			if (!customerUpdatedResponse.IsSuccess)
			{
				await this.ShowProgressBar(false);
				await this.ShowErrorMessage(customerUpdatedResponse.ErrorContext, customerUpdatedResponse.ErrorTitle);
				return;
			}
			// Set before the B2B update, so if that update fails the logged-in customer already
			// holds the saved values.
			LogInManager.Customer = updateCustomer;
				 
			var b2BUser = LogInManager.B2BUser;
			b2BUser.MenShoes = ViewModel.InterestedForMenShoes;
			b2BUser.WomenShoes = ViewModel.InterestedForWomenShoes;
			b2BUser.KidsShoes = ViewModel.InterestedForKidsShoes;
			var b2BUserUpdatedResponse = await UserTools.UpdateB2BUser(b2BUser);
			if (!b2BUserUpdatedResponse.IsSuccess)
			{
				await this.ShowProgressBar(false);
				await this.ShowErrorMessage(AppStrings.SomethingWentWrong);
				return;
			}
			// Both records are re-read after saving, and here failure is detected by a non-blank
			// ErrorContext instead of IsSuccess.
			var customerRes = await UserTools.GetCustomerByCode(LogInManager.Customer.CustomerCode365);
			if (!string.IsNullOrWhiteSpace(customerRes.ErrorContext))
			{
				await this.ShowProgressBar(false);
				await this.ShowErrorMessage(customerRes.ErrorContext, customerRes.ErrorTitle);
				return;
			}
			LogInManager.Customer = customerRes.ApiCustomer;
			var userRes = await UserTools.GetB2BUserByCustomerCode(LogInManager.Customer.CustomerCode365);
			if (!string.IsNullOrWhiteSpace(userRes.ErrorContext))
			{
				await this.ShowProgressBar(false);
				await this.ShowErrorMessage(userRes.ErrorContext, userRes.ErrorTitle);
				return;
			}
			LogInManager.B2BUser = userRes.ApiUser;
			// Success goes through the error-message helper with a success title, and GoBack is
			// not awaited, so the progress bar is hidden after the pop has started.
			await this.ShowErrorMessage(AppStrings.ProfileUpdated,AppStrings.Success);
			GoBack();
			await this.ShowProgressBar(false);
		}
		async void GoBack()
		{
			await Navigation.PopAsync();
		}

		private bool CheckEmail(string email)
		{
			if (string.IsNullOrEmpty(email))
				return false;
			var regex = new Regex(@"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,})+)$");
			var match = regex.Match(email);
			return match.Success;
		}
	}
}
