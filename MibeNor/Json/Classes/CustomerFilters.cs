using Newtonsoft.Json;
using MibeNor.Classes.Static;

namespace MibeNor.Json.Classes
{
	/// <summary>
	/// Customer filters.
	/// </summary>
	class CustomerFilters : PagingFilters
	{
		/// <summary>
		/// Customer code selection.
		/// </summary>
		[JsonProperty(PropertyName = "customer_code_365_selection")]
		public string CustomerCode365Selection { get => string.Empty; }
  
		/// <summary>
		/// Customer code secondary selection.
		/// </summary>
		string customerCodeSecondarySelection { get; set; }
		/// <summary>
		/// Null or empty input is sent as an empty string, never as JSON null, so the key is always
		/// present in the body.
		/// </summary>
		[JsonProperty(PropertyName = "customer_code_secondary_selection")]
		public string CustomerCodeSecondarySelection
		{
			// The service receives either the set value or an empty string; whitespace-only values
			// are passed through as they are.
			get => (!string.IsNullOrEmpty(customerCodeSecondarySelection)) ? customerCodeSecondarySelection : string.Empty;
			set => customerCodeSecondarySelection = value;
		}

		/// <summary>
		/// Company type.
		/// </summary>
		[JsonProperty(PropertyName = "company_type")]
		public string CompanyType { get => Constants.ApiPerson; }

		/// <summary>
		/// Company name selection.
		/// </summary>
		[JsonProperty(PropertyName = "company_name_selection")]
		public string CompanyNameSelection { get => string.Empty; }

		/// <summary>
		/// Last name selection.
		/// </summary>
		[JsonProperty(PropertyName = "last_name_selection")]
		public string LastNameSelection { get => string.Empty; }

		/// <summary>
		/// First name selection.
		/// </summary>
		[JsonProperty(PropertyName = "first_name_selection")]
		public string FirstNameSelection { get => string.Empty; }

		/// <summary>
		/// Store code selection.
		/// </summary>
		[JsonProperty(PropertyName = "store_code_365_selection")]
		public string StoreCode365Selection { get => string.Empty; }

		/// <summary>
		/// Active type = Active.
		/// </summary>
		[JsonProperty(PropertyName = "active_type")]
		public string ActiveType { get => Constants.ApiActive; }

		/// <summary>
		/// Date of birth (from).
		/// </summary>
		[JsonProperty(PropertyName = "date_of_birth_from")]
		public string DateOfBirthFrom { get => string.Empty; }

		/// <summary>
		/// Date of birth (to).
		/// </summary>
		[JsonProperty(PropertyName = "date_of_birth_to")]
		public string DateOfBirthTo { get => string.Empty; }

		/// <summary>
		/// Tel 1 selection.
		/// </summary>
		string tel1Selection { get; set; }
		/// <summary>
		/// Like the other selections here, an unset tel_1 filter is serialized as an empty string
		/// rather than null.
		/// </summary>
		[JsonProperty(PropertyName = "tel_1_selection")]
		public string Tel1Selection
		{
			// Null and empty collapse to the same empty string, so the caller cannot tell the
			// service "not given" apart from "empty".
			get => (!string.IsNullOrEmpty(tel1Selection)) ? tel1Selection : string.Empty;
			set => tel1Selection = value;
		}

		/// <summary>
		/// Tel 2 selection.
		/// </summary>
		string tel2Selection { get; set; }
		/// <summary>
		/// An unset tel_2 filter goes out as an empty string, which keeps every key present in the
		/// request.
		/// </summary>
		[JsonProperty(PropertyName = "tel_2_selection")]
		public string Tel2Selection
		{
			// Falls back to an empty string for null or empty input, the same rule as the other
			// settable selections.
			get => (!string.IsNullOrEmpty(tel2Selection)) ? tel2Selection : string.Empty;
			set => tel2Selection = value;
		}

		/// <summary>
		/// Mobile selection.
		/// </summary>
		string mobileSelection { get; set; }
		/// <summary>
		/// Only customer code secondary, tel 1, tel 2 and mobile are settable; every other
		/// selection in this class is a fixed getter.
		/// </summary>
		[JsonProperty(PropertyName = "mobile_selection")]
		public string MobileSelection
		{
			// An unset mobile filter is sent as an empty string, so a search by this field alone
			// needs a non-empty value.
			get => (!string.IsNullOrEmpty(mobileSelection)) ? mobileSelection : string.Empty;
			set => mobileSelection = value;
		}

		/// <summary>
		/// SMS selection.
		/// </summary>
		[JsonProperty(PropertyName = "sms_selection")]
		public string SmsSelection { get => string.Empty; }

		/// <summary>
		/// Fax selection.
		/// </summary>
		[JsonProperty(PropertyName = "fax_selection")]
		public string FaxSelection { get => string.Empty; }

		/// <summary>
		/// Email selection.
		/// </summary>
		[JsonProperty(PropertyName = "email_selection")]
		public string EmailSelection { get => string.Empty; }

		/// <summary>
		/// Website selection.
		/// </summary>
		[JsonProperty(PropertyName = "website_selection")]
		public string WebsiteSelection { get => string.Empty; }

		/// <summary>
		/// Category 1 selection.
		/// </summary>
		[JsonProperty(PropertyName = "categories_1_selection")]
		public string Categories1Selection { get => string.Empty; }

		/// <summary>
		/// Category 2 selection.
		/// </summary>
		[JsonProperty(PropertyName = "categories_2_selection")]
		public string Categories2Selection { get => string.Empty; }

		/// <summary>
		/// Credit limit amount (from).
		/// </summary>
		[JsonProperty(PropertyName = "credit_limit_amount_from")]
		public string CreditLimitAmountFrom { get => string.Empty; }

		/// <summary>
		/// Credit limit amount (to).
		/// </summary>
		[JsonProperty(PropertyName = "credit_limit_amount_to")]
		public string CreditLimitAmountTo { get => string.Empty; }

		/// <summary>
		/// Customer id selection.
		/// </summary>
		[JsonProperty(PropertyName = "customer_id_selection")]
		public string CustomerIdSelection { get => string.Empty; }

		/// <summary>
		/// VAT Registration number selection.
		/// </summary>
		[JsonProperty(PropertyName = "vat_registration_number_selection")]
		public string VatRegistrationNumberSelection { get => string.Empty; }

		/// <summary>
		/// Remarks selection.
		/// </summary>
		[JsonProperty(PropertyName = "remarks_selection")]
		public string RemarksSelection { get => string.Empty; }

		/// <summary>
		/// Address line 1 selection.
		/// </summary>
		[JsonProperty(PropertyName = "address_line_1_selection")]
		public string AddressLine1Selection { get => string.Empty; }

		/// <summary>
		/// Address line 2 selection.
		/// </summary>
		[JsonProperty(PropertyName = "address_line_2_selection")]
		public string AddressLine2Selection { get => string.Empty; }

		/// <summary>
		/// Address line 3 selection.
		/// </summary>
		[JsonProperty(PropertyName = "address_line_3_selection")]
		public string AddressLine3Selection { get => string.Empty; }

		/// <summary>
		/// Postal code selection.
		/// </summary>
		[JsonProperty(PropertyName = "postal_code_selection")]
		public string PostalCodeSelection { get => string.Empty; }

		/// <summary>
		/// Town selection.
		/// </summary>
		[JsonProperty(PropertyName = "town_selection")]
		public string TownSelection { get => string.Empty; }

		/// <summary>
		/// Country code iso2 selection.
		/// </summary>
		[JsonProperty(PropertyName = "country_code_iso2_selection")]
		public string CountryCodeIso2Selection { get => string.Empty; }

		/// <summary>
		/// Contact last name selection.
		/// </summary>
		[JsonProperty(PropertyName = "contact_last_name_selection")]
		public string ContactLastNameSelection { get => string.Empty; }

		/// <summary>
		/// Contact first name selection.
		/// </summary>
		[JsonProperty(PropertyName = "contact_first_name_selection")]
		public string ContactFirstNameSelection { get => string.Empty; }

		/// <summary>
		/// Default price selection.
		/// </summary>
		[JsonProperty(PropertyName = "default_price_selection")]
		public string DefaultPriceSelection { get => string.Empty; }

		/// <summary>
		/// Text field 1 selection.
		/// </summary>
		[JsonProperty(PropertyName = "text_field_1_selection")]
		public string TextField1Selection { get => string.Empty; }

		/// <summary>
		/// Text field 2 selection.
		/// </summary>
		[JsonProperty(PropertyName = "text_field_2_selection")]
		public string TextField2Selection { get => string.Empty; }

		/// <summary>
		/// Text field 3 selection.
		/// </summary>
		[JsonProperty(PropertyName = "text_field_3_selection")]
		public string TextField3Selection { get => string.Empty; }

		/// <summary>
		/// Text field 4 selection.
		/// </summary>
		[JsonProperty(PropertyName = "text_field_4_selection")]
		public string TextField4Selection { get => string.Empty; }

		/// <summary>
		/// Text field 5 selection.
		/// </summary>
		[JsonProperty(PropertyName = "text_field_5_selection")]
		public string TextField5Selection { get => string.Empty; }

		/// <summary>
		/// Number field 1 selection.
		/// </summary>
		[JsonProperty(PropertyName = "number_field_1_selection")]
		public string NumberField1Selection { get => string.Empty; }

		/// <summary>
		/// Number field 2 selection.
		/// </summary>
		[JsonProperty(PropertyName = "number_field_2_selection")]
		public string NumberField2Selection { get => string.Empty; }

		/// <summary>
		/// Number field 3 selection.
		/// </summary>
		[JsonProperty(PropertyName = "number_field_3_selection")]
		public string NumberField3Selection { get => string.Empty; }

		/// <summary>
		/// Number field 4 selection.
		/// </summary>
		[JsonProperty(PropertyName = "number_field_4_selection")]
		public string NumberField4Selection { get => string.Empty; }

		/// <summary>
		/// Number field 5 selection.
		/// </summary>
		[JsonProperty(PropertyName = "number_field_5_selection")]
		public string NumberField5Selection { get => string.Empty; }

		/// <summary>
		/// Date field 1 selection (from).
		/// </summary>
		[JsonProperty(PropertyName = "date_field_1_from")]
		public string DateField1From { get => string.Empty; }

		/// <summary>
		/// Date field 1 selection (to).
		/// </summary>
		[JsonProperty(PropertyName = "date_field_1_to")]
		public string DateField1To { get => string.Empty; }

		/// <summary>
		/// Date field 2 selection (from).
		/// </summary>
		[JsonProperty(PropertyName = "date_field_2_from")]
		public string DateField2From { get => string.Empty; }

		/// <summary>
		/// Date field 2 selection (to).
		/// </summary>
		[JsonProperty(PropertyName = "date_field_2_to")]
		public string DateField2To { get => string.Empty; }

		/// <summary>
		/// Date field 3 selection (from).
		/// </summary>
		[JsonProperty(PropertyName = "date_field_3_from")]
		public string DateField3From { get => string.Empty; }

		/// <summary>
		/// Date field 3 selection (to).
		/// </summary>
		[JsonProperty(PropertyName = "date_field_3_to")]
		public string DateField3To { get => string.Empty; }

		/// <summary>
		/// Date field 4 selection (from).
		/// </summary>
		[JsonProperty(PropertyName = "date_field_4_from")]
		public string DateField4From { get => string.Empty; }

		/// <summary>
		/// Date field 4 selection (to).
		/// </summary>
		[JsonProperty(PropertyName = "date_field_4_to")]
		public string DateField4To { get => string.Empty; }

		/// <summary>
		/// Date field 5 selection (from).
		/// </summary>
		[JsonProperty(PropertyName = "date_field_5_from")]
		public string DateField5From { get => string.Empty; }

		/// <summary>
		/// Date field 5 selection (to).
		/// </summary>
		[JsonProperty(PropertyName = "date_field_5_to")]
		public string DateField5To { get => string.Empty; }
	}
}
