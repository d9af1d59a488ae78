using Newtonsoft.Json;

namespace MibeNor.Json.Classes
{
	/// <summary>
	/// B2B user credentials.
	/// </summary>
	class B2BUserCretentials
	{
		/// <summary>
		/// The user.
		/// </summary>
		[JsonProperty(PropertyName = "user_name_365")]
		public string UserName365 { get; set; }

		/// <summary>
		/// The password.
		/// </summary>
		[JsonProperty(PropertyName = "user_password_365")]
		public string UserPassword365 { get; set; }
	}
}
