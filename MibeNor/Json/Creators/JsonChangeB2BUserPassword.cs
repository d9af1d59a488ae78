/*
 * Builds the request body for changing a B2B user's password: the inherited API token plus a
 * "b2b_user" object holding the customer code, the username and the password after EncodeString.
 */
using Newtonsoft.Json;
using MibeNor.Extensions;
using MibeNor.Json.Classes;

namespace MibeNor.Json.Creators
{
    internal class JsonChangeB2BUserPassword : JsonStandard
    {
        public JsonChangeB2BUserPassword(string customerCode, string username, string password)
        {
            b2BUser = new B2BUserChangePassword
            {
                CustomerCode365 = customerCode,
                UserName365 = username,
                UserPassword = password.EncodeString()
            };
        }

        private B2BUserChangePassword b2BUser { get; }
       
        [JsonProperty(PropertyName = "b2b_user")]
        public B2BUserChangePassword B2BUser => b2BUser;
    }
}
