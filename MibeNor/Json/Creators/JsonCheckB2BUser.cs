/*
 * Builds the B2B user check request: the inherited api_credentials plus a "user" object with the
 * username and the EncodeString form of the password, with nothing else added.
 */
using Newtonsoft.Json;
using MibeNor.Extensions;
using MibeNor.Json.Classes;

namespace MibeNor.Json.Creators
{
    internal class JsonCheckB2BUser : JsonStandard
    {
        public JsonCheckB2BUser(string userName, string password)
        {
            cretentials = new B2BUserCretentials
            {
                UserName365 = userName,
                UserPassword365 = password.EncodeString()
            };
        }

        private B2BUserCretentials cretentials { get; }
       
        [JsonProperty(PropertyName = "user")]
        public B2BUserCretentials User => cretentials;
    }
}
