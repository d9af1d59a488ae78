using Newtonsoft.Json;

namespace MibeNor.Json.Classes
{
    /// <summary>
    /// Claim registration gift points fields.
    /// </summary>
    class ClaimRegistrationGiftPointsFields
    {
		/// <summary>
		/// The member code.
		/// </summary>
		public string customer_code { get; set; }
      
		/// <summary>
		/// The apps code.
		/// </summary>
		public string app_code_365 { get; set; }
    }
}
