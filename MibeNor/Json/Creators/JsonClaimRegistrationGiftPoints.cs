/*
 * Builds the registration gift points claim request from a customer code and an app code.
 */
using Newtonsoft.Json;
using MibeNor.Json.Classes;

namespace MibeNor.Json.Creators
{
    internal class JsonClaimRegistrationGiftPoints : JsonStandard
    {
        public JsonClaimRegistrationGiftPoints(string customerCode, string appCode)
        {
            _filter_define = new ClaimRegistrationGiftPointsFields
            {
                customer_code = customerCode,
                app_code_365 = appCode
            };
        }

        private ClaimRegistrationGiftPointsFields _filter_define { get; }
        
        /// <summary>
        /// With no JsonProperty attribute, Newtonsoft uses the member name, so this serializes as
        /// "filter_define"; the private backing property is not emitted.
        /// </summary>
        public ClaimRegistrationGiftPointsFields filter_define => _filter_define;
    }
}
