/*
 * Holds sign-up form state for a new customer, or for an existing one loaded through
 * InitExistingCustomer. The constructor sets a default birth date and limits suitable for a date
 * picker. Gender is held as two flags that change only through InitExistingCustomer or
 * SelectGender. The HasInvalid flags are plain settable values and are never computed here.
 */
using System;
using MibeNor.Classes.ApiClasses;
using MibeNor.Classes.Static;
using MibeNor.Resources;

namespace MibeNor.ViewModels
{
    class SignUpPageViewModel : BaseViewModel
    {
        public string Name { get; set; }
        public string Sname { get; set; }
        public DateTime Bdate { get; set; }
        public string Telephone { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }
        public string Cat1 { get; set; }
        public string Cat2 { get; set; }
        public decimal LoyaltyFactor { get; set; }
        /// <summary>
        /// Both gender flags start false, so no gender is selected until SelectGender or
        /// InitExistingCustomer runs.
        /// </summary>
        public bool IsMale { get; private set; }
        public bool IsFemale { get; private set; }
        public bool InterestedForWomenShoes { get; set; }
        public bool InterestedForMenShoes { get; set; }
        public bool InterestedForKidsShoes { get; set; }
        public bool AcceptedOptInEmail { get; set; }
        public bool AcceptedOptInSms { get; set; }
        public bool AcceptedTermsAndConditions { get; set; }

        /// <summary>
        /// Together with MinimumDate, this allows ages from 14 to 100, counted from the moment of
        /// construction.
        /// </summary>
        public DateTime MaximumDate { get; private set; }
        public DateTime MinimumDate { get; private set; }
        public string CountryIso2 { get; set; }
        public string PhoneCode { get; set; }
        public bool HasInvalidName { get; set; }
        public bool HasInvalidSname { get; set; }
        public bool HasInvalidPassword { get; set; }
        public bool HasInvalidEmail { get; set; }
        public bool HasInvalidGender { get; set; }
        public double LoyaltyPoints { get; set; }
        public int DefaultPrice { get; set; }

        public Customer Customer { get; private set; }
        

        public SignUpPageViewModel() : base(AppStrings.Register)
        {
            DateTime dobDate = DateTime.Now;
            var preselectedDobDate = dobDate.AddYears(-14);
            // The default falls one day after MaximumDate, outside the allowed range, and
            // DateToStringConverter shows the date-of-birth prompt for exactly this day.
            Bdate = preselectedDobDate.AddDays(1);
            MaximumDate = DateTime.Now.AddYears(-14);
            MinimumDate = DateTime.Now.AddYears(-100);
        }

        public void InitExistingCustomer(Customer customer)
        {
            this.Customer = customer;
            this.Name = customer.FirstName;
            this.Sname = customer.LastName;
            this.Email = customer.Email;
            // GenderApiValue must not be null. A value matching neither constant leaves both flags
            // false.
            this.IsMale = customer.GenderApiValue.ToUpper() == Constants.ApiGenderMale;
            this.IsFemale = customer.GenderApiValue.ToUpper() == Constants.ApiGenderFemale;
            this.Cat1 = customer.Category1;
            this.Cat2 = customer.category_2_code_365;
            this.LoyaltyFactor = customer.LoyaltyFactor;
            this.AcceptedOptInEmail = customer.OptInEmail;
            this.LoyaltyPoints = customer.PointsBalance;
            this.DefaultPrice = customer.DefaultPrice;
            this.AcceptedOptInSms = customer.OptInSms;
            // A blank birth date keeps the constructor's default, so the prompt still shows.
            if (!string.IsNullOrWhiteSpace(customer.DateOfBirthApiValue))
            {
                // The text is parsed with the current culture, and an unparsable value throws
                // FormatException.
                this.Bdate = Convert.ToDateTime(customer.DateOfBirthApiValue);
            }
        }

        /// <summary>
        /// Sets exactly one of the two flags, so the two can never both be true after this call.
        /// </summary>
        public void SelectGender(bool isMale)
        {
            this.IsMale = isMale;
            this.IsFemale = !isMale;
        }
    }
}
