/*
 * Builds the "b2b_user" body for creating a B2B user in one of two ways. From separate arguments,
 * the password is encoded and fixed limits and dates are filled in. From an existing B2B object,
 * only the codes, the name and the four flags are copied.
 */
using Newtonsoft.Json;
using MibeNor.Extensions;
using MibeNor.Classes.ApiClasses;
using MibeNor.Json.Classes;

namespace MibeNor.Json.Creators
{
    internal class JsonCreateB2BUser : JsonStandard
    {
        public JsonCreateB2BUser(string customerCode, string userName, string password, bool requiresPhoneValidation, bool interestedForMenShoes, bool interestedForWomenShoes, bool interestedForKidsShoes)
        {
            var passEncoded = password.EncodeString();

            b2BUser = new B2BUserFields
            {
                CustomerCode365 = customerCode,
                UserName365 = userName,
                UserPassword = passEncoded,
                MaxItemsToOrder = "100",
                MaxTimeToOrder = "23:59",
                BooleanField01Value = requiresPhoneValidation,
                BooleanField02Value = interestedForMenShoes,
                BooleanField03Value = interestedForWomenShoes,
                BooleanField04Value = interestedForKidsShoes,
                DateField01Value = "2017-01-01",
                DateField02Value = "2017-01-01",
                DateField03Value = "2017-01-01",
                DateField04Value = "2017-01-01",
                DateField05Value = "2017-01-01"
            };
        }

        /// <summary>
        /// No password, order limits or date fields are set, so those keep whatever defaults
        /// B2BUserFields gives them; here BooleanField01 carries AccountNotActivated rather than
        /// the phone validation flag.
        /// </summary>
        public JsonCreateB2BUser(B2B user)
        {
            b2BUser = new B2BUserFields
            {
                CustomerCode365 = user.CustomerCode365,
                UserName365 = user.UserName365,
                BooleanField01Value = user.AccountNotActivated,
                BooleanField02Value = user.MenShoes,
                BooleanField03Value = user.WomenShoes,
                BooleanField04Value = user.KidsShoes,
            };
        }

        private B2BUserFields b2BUser { get; }
       
        [JsonProperty(PropertyName = "b2b_user")]
        public B2BUserFields B2BUser => b2BUser;
    }
}
