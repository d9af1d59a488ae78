/*
 * Builds the customer modification request by copying the fields of an existing Customer object
 * into a "customer" body.
 */
using Newtonsoft.Json;
using MibeNor.Json.Classes;
using MibeNor.Classes.ApiClasses;

namespace MibeNor.Json.Creators
{
    internal class JsonModifyCustomer : JsonStandard
    {
        public JsonModifyCustomer(Customer customer)
        {
            // Date of birth and gender come from the Customer's ApiValue forms, the opt-in values
            // are turned into strings with ToString, and Category2 reads category_2_code_365.
            // Unlike JsonCreateCustomer, nothing here replaces a null town or country or sets
            // fixed values, so each value passes through as the Customer holds it.
            customerFields = new CustomerModifyFields
            {
                CustomerCode365 = customer.CustomerCode365,
                IsCompany = customer.IsCompany,
                FirstName = customer.FirstName,
                LastName = customer.LastName,
                StoreCode365 = customer.StoreCode365,
                Active = customer.Active,
                DateOfBirth = customer.DateOfBirthApiValue,
                Gender = customer.GenderApiValue,
                Email = customer.Email,
                Tel1 = customer.Tel1,
                Sms = customer.Sms,
                Town = customer.Town,
                CountryCodeIso2 = customer.CountryCodeIso2,
                LoyaltyFactor = customer.LoyaltyFactor,
                OptInEmail = customer.OptInEmail.ToString(),
                OptInSms = customer.OptInSms.ToString(),
                Category1 = customer.Category1,
                Category2 = customer.category_2_code_365,
                DefaultPrice = customer.DefaultPrice,
            };
        }

        private CustomerModifyFields customerFields { get; }
       
        [JsonProperty(PropertyName = "customer")]
        public CustomerModifyFields Customer => customerFields;
    }
}
