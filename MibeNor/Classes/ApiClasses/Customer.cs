/*
 * Models a customer record exchanged as JSON, binding each property to its wire field name through
 * JsonProperty. Gender and date of birth stay as raw wire strings in private properties, which
 * Newtonsoft still reads and writes because they carry JsonProperty. Public wrappers turn those
 * strings into display text, and the ApiValue properties return them unchanged.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using PropertyChanged;
using MibeNor.Classes.Static;
using MibeNor.Resources;

namespace MibeNor.Classes.ApiClasses
{
    [AddINotifyPropertyChangedInterface]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    public class Customer
    {
        [JsonProperty(PropertyName = "date_of_birth")]
        private string dateOfBirth { get; set; }

        [JsonProperty(PropertyName = "gender")]
        private string gender { get; set; }

        [JsonProperty(PropertyName = "customer_code_365")]
        public string CustomerCode365 { get; set; }

        [JsonProperty(PropertyName = "is_company")]
        public bool IsCompany { get; set; }

        [JsonProperty(PropertyName = "last_name")]
        public string LastName { get; set; }

        [JsonProperty(PropertyName = "first_name")]
        public string FirstName { get; set; }

        [JsonProperty(PropertyName = "store_code_365")]
        public string StoreCode365 { get; set; }

        [JsonProperty(PropertyName = "active")]
        public bool Active { get; set; }

        [JsonProperty(PropertyName = "tel_1")]
        public string Tel1 { get; set; }

        [JsonProperty(PropertyName = "sms")]
        public string Sms { get; set; }

        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        [JsonProperty(PropertyName = "category_code_365")]
        public string Category1 { get; set; }

        /// <summary>
        /// Has no JsonProperty, so Newtonsoft matches it by its own member name, which already is
        /// the wire key.
        /// </summary>
        public string category_2_code_365 { get; set; }

        [JsonProperty(PropertyName = "town")]
        public string Town { get; set; }

        [JsonProperty(PropertyName = "country_code_iso2")]
        public string CountryCodeIso2 { get; set; }

        [JsonProperty(PropertyName = "loyalty_factor")]
        public decimal LoyaltyFactor { get; set; }

        [JsonProperty(PropertyName = "points_balance")]
        public double PointsBalance { get; set; }

        [JsonProperty(PropertyName = "points_ever_balance")]
        public double PointsEverBalance { get; set; }

        [JsonProperty(PropertyName = "autoemail")]
        public bool OptInEmail { get; set; }

        [JsonProperty(PropertyName = "autosms")]
        public bool OptInSms { get; set; }

        [JsonProperty(PropertyName = "default_price")]
        public int DefaultPrice { get; set; }

        // ignored properties
        [JsonIgnore]
        public string FullName => FirstName + " " + LastName;

        [JsonIgnore]
        public string Gender
        {
            get
            {
                if (string.IsNullOrWhiteSpace(gender))
                    return null;

                // Only a value that uppercases to Constants.ApiGenderMale reads as male; every
                // other non-blank value, including unknown codes, reads as female.
                return gender.ToUpper() == Constants.ApiGenderMale ? AppStrings.Male : AppStrings.Female;
            }
            set
            {
                // Compares against the display form from the getter, not the raw field, then
                // stores the incoming string unchanged, so the raw field afterwards holds whatever
                // the caller passed.
                if (string.Equals(Gender, value, StringComparison.Ordinal))
                    return;

                gender = value;
            }
        }
        [JsonIgnore]
        public string GenderApiValue => gender;


        [JsonIgnore]
        public string DateOfBirth
        {
            get
            {
                if (string.IsNullOrWhiteSpace(dateOfBirth))
                    return null;

                // Convert.ToDateTime parses with the current culture and throws FormatException
                // when the stored text is not a date, so a malformed value fails on read.
                var dt = Convert.ToDateTime(dateOfBirth);
                return dt.ToString(Constants.DATE_FORMAT);
            }
            set
            {
                // As with Gender, passing the date already shown in DATE_FORMAT does nothing,
                // while any other text replaces the raw value exactly as given.
                if (string.Equals(DateOfBirth, value, StringComparison.Ordinal))
                    return;

                dateOfBirth = value;
            }
        }
        [JsonIgnore]
        public string DateOfBirthApiValue => dateOfBirth;
    }
}
