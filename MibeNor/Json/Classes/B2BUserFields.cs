using Newtonsoft.Json;

namespace MibeNor.Json.Classes
{
	/// <summary>
	/// B2B User fields.
	/// </summary>
	class B2BUserFields
	{
		/// <summary>
		/// The customer code.
		/// </summary>
		[JsonProperty(PropertyName = "customer_code_365")]
		public string CustomerCode365 { get; set; }

		/// <summary>
		/// The user.
		/// </summary>
		[JsonProperty(PropertyName = "user_name_365")]
		public string UserName365 { get; set; }

		/// <summary>
		/// The password.
		/// </summary>
		[JsonProperty(PropertyName = "user_password")]
		public string UserPassword { get; set; }

		/// <summary>
		/// The max items to order.
		/// </summary>
		[JsonProperty(PropertyName = "max_items_to_order")]
		public string MaxItemsToOrder { get; set; }

		/// <summary>
		/// The max time to order.
		/// </summary>
		[JsonProperty(PropertyName = "max_time_to_order")]
		public string MaxTimeToOrder { get; set; }

		/// <summary>
		/// The boolean custom field 1.
		/// </summary>
		[JsonProperty(PropertyName = "boolean_field_01_value")]
		public bool BooleanField01Value { get; set; }

		/// <summary>
		/// The boolean custom field 2.
		/// </summary>
		[JsonProperty(PropertyName = "boolean_field_02_value")]
		public bool BooleanField02Value { get; set; }

		/// <summary>
		/// The boolean custom field 3.
		/// </summary>
		[JsonProperty(PropertyName = "boolean_field_03_value")]
		public bool BooleanField03Value { get; set; }

		/// <summary>
		/// The boolean custom field 4.
		/// </summary>
		[JsonProperty(PropertyName = "boolean_field_04_value")]
		public bool BooleanField04Value { get; set; }

		/// <summary>
		/// The date custom field 1.
		/// </summary>
		[JsonProperty(PropertyName = "date_field_01_value")]
		public string DateField01Value { get; set; }

		/// <summary>
		/// The date custom field 2.
		/// </summary>
		[JsonProperty(PropertyName = "date_field_02_value")]
		public string DateField02Value { get; set; }

		/// <summary>
		/// The date custom field 3.
		/// </summary>
		[JsonProperty(PropertyName = "date_field_03_value")]
		public string DateField03Value { get; set; }

		/// <summary>
		/// The date custom field 4.
		/// </summary>
		[JsonProperty(PropertyName = "date_field_04_value")]
		public string DateField04Value { get; set; }

		/// <summary>
		/// The date custom field 5.
		/// </summary>
		[JsonProperty(PropertyName = "date_field_05_value")]
		public string DateField05Value { get; set; }
	}
}
