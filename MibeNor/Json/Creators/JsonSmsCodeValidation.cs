/*
 * Builds the SMS code validation request: the api_credentials token plus an "sms_validation"
 * object holding the app code, phone number, region and the code to check, copied without change.
 */
using Newtonsoft.Json;
using MibeNor.Json.Classes;

namespace MibeNor.Json.Creators
{
    internal class JsonSmsCodeValidation : JsonStandard
    {
        public JsonSmsCodeValidation(string appCode, string phoneNumber, string region, string validationCode)
        {
            smsValidation = new SmsFields
            {
                AppCode365 = appCode,
                PhoneNumber = phoneNumber,
                Region = region,
                ValidationCode = validationCode
            };
        }

        private SmsFields smsValidation { get; }
        [JsonProperty(PropertyName = "sms_validation")]
        public SmsFields SmsValidation => smsValidation;
    }
}
