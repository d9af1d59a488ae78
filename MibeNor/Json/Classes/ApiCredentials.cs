using Newtonsoft.Json;

namespace MibeNor.Json.Classes
{
	/// <summary>
	/// Api credentials.
	/// </summary>
	class ApiCredentials
	{
		/// <summary>
		/// The token.
		/// </summary>
		[JsonProperty(PropertyName = "token")]
		public string Token { get; set; }
	}
}
