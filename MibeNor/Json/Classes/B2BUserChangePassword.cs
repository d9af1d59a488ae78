using Newtonsoft.Json;

namespace MibeNor.Json.Classes
{
	/// <summary>
	/// Set specific user and its password.
	/// </summary>
	class B2BUserChangePassword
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
	}
}
