using Newtonsoft.Json;

namespace MibeNor.Json.Classes
{
	/// <summary>
	/// SMS fields.
	/// </summary>
	class SmsFields
	{
        /// <summary>
        /// The app code.
        /// </summary>
        [JsonProperty(PropertyName = "app_code_365")]
        public string AppCode365 { get; set; }

        /// <summary>
		/// The phone. including country code and '+' char. (format +00.....).
		/// </summary>
		[JsonProperty(PropertyName = "phone_number")]
        public string PhoneNumber { get; set; }

        /// <summary>
		/// The region (ISO2).
		/// </summary>
		[JsonProperty(PropertyName = "region")]
        public string Region { get; set; }

        /// <summary>
        /// The validation 4 digit code.
        /// </summary>
        [JsonProperty(PropertyName = "validation_code")]
        public string ValidationCode { get; set; }
    }
}
