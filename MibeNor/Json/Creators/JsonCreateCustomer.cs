/*
 * Builds the customer creation request from individual fields, fixing IsCompany to false and
 * Active and FromMobileDevice to true, and taking the loyalty factor from Constants.
 */
using System;
using Newtonsoft.Json;
using MibeNor.Classes.Static;
using MibeNor.Json.Classes;

namespace MibeNor.Json.Creators
{
    internal class JsonCreateCustomer : JsonStandard
    {
        public JsonCreateCustomer(string code, string fName, string lName, string storeCode, DateTime bDate, string gender, string phone, string email, bool optInEmail, bool optInSms, string town = null, string countryCode = null)
        {
            // The single phone number fills both Tel1 and Sms. The birth date is written as a
            // four-digit year, two-digit month and two-digit day joined by hyphens. A null or
            // empty town or country code becomes an empty string, so the JSON carries "" instead
            // of null.
            customerFields = new CustomerFields
            {
                CustomerCode = code,
                IsCompany = false,
                FirstName = fName,
                LastName = lName,
                StoreCode365 = storeCode,
                Active = true,
                DateOfBirth = bDate.ToString("yyyy-MM-dd"),
                Gender = gender,
                Tel1 = phone,
                Sms = phone,
                Email = email,
                OptInEmail = optInEmail,
                OptInSms = optInSms,
                FromMobileDevice = true,
                Town = string.IsNullOrEmpty(town) ? "" : town,
                CountryCodeIso2 = string.IsNullOrEmpty(countryCode) ? "" : countryCode,
                LoyaltyFactor = Constants.CustomerDefaultLoyaltyFactor
            };
        }

        private CustomerFields customerFields { get; }
        [JsonProperty(PropertyName = "customer")]
        public CustomerFields Customer => customerFields;
    }
}
