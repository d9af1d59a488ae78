using Newtonsoft.Json;

namespace MibeNor.Json.Classes
{
	/// <summary>
	/// Member's modify fields.
	/// </summary>
	class CustomerModifyFields
	{
		/// <summary>
		/// The customer code.
		/// </summary>
		[JsonProperty(PropertyName = "customer_code_365")]
		public string CustomerCode365 { get; set; }

		/// <summary>
		/// Is company.
		/// </summary>
		[JsonProperty(PropertyName = "is_company")]
		public bool IsCompany { get; set; }

		/// <summary>
		/// Last name.
		/// </summary>
		[JsonProperty(PropertyName = "last_name")]
		public string LastName { get; set; }

		/// <summary>
		/// First name.
		/// </summary>
		[JsonProperty(PropertyName = "first_name")]
		public string FirstName { get; set; }

		/// <summary>
		/// Home store code.
		/// </summary>
		[JsonProperty(PropertyName = "store_code_365")]
		public string StoreCode365 { get; set; }

		/// <summary>
		/// Whether the member is active or not.
		/// </summary>
		[JsonProperty(PropertyName = "active")]
		public bool Active { get; set; }

		/// <summary>
		/// Date of birth (format YYYY-MM-DD).
		/// </summary>
		[JsonProperty(PropertyName = "date_of_birth")]
		public string DateOfBirth { get; set; }

		/// <summary>
		/// Gender.
		/// </summary>
		[JsonProperty(PropertyName = "gender")]
		public string Gender { get; set; }

		/// <summary>
		/// Telephone.
		/// </summary>
		[JsonProperty(PropertyName = "tel_1")]
		public string Tel1 { get; set; }

		/// <summary>
		/// Mobile.
		/// </summary>
		[JsonProperty(PropertyName = "sms")]
		public string Sms { get; set; }

		/// <summary>
		/// e-mail.
		/// </summary>
		[JsonProperty(PropertyName = "email")]
		public string Email { get; set; }

		/// <summary>
		/// Category 1.
		/// </summary>
		[JsonProperty(PropertyName = "category_code_365")]
		public string Category1 { get; set; }

		/// <summary>
		/// Category 2.
		/// </summary>
		[JsonProperty(PropertyName = "category_code_2_365")]
		public string Category2 { get; set; }

		/// <summary>
		/// Town.
		/// </summary>
		[JsonProperty(PropertyName = "town")]
		public string Town { get; set; }

		/// <summary>
		/// Country code ISO 2.
		/// </summary>
		[JsonProperty(PropertyName = "country_code_iso2")]
		public string CountryCodeIso2 { get; set; }


		/// <summary>
		/// Loyalty factor.
		/// </summary>
		[JsonProperty(PropertyName = "loyalty_factor")]
		public decimal LoyaltyFactor { get; set; }


		/// <summary>
		/// Opt in e-mail.
		/// </summary>
		[JsonProperty(PropertyName = "autoemail")]
		public string OptInEmail { get; set; }

		/// <summary>
		/// Opt in SMS.
		/// </summary>
		[JsonProperty(PropertyName = "autosms")]
		public string OptInSms { get; set; }

		/// <summary>
		/// Default price.
		/// </summary>
		[JsonProperty(PropertyName = "default_price")]
		public int DefaultPrice { get; set; }
	}
}
