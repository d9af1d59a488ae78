/*
 * Base of every request body here: the protected constructor reads the current token from
 * LogInManager when each request object is created, and the token serializes under
 * "api_credentials".
 */
using Newtonsoft.Json;
using MibeNor.Json.Classes;
using MibeNor.Classes.Static;

namespace MibeNor.Json.Creators
{
    internal class JsonStandard
    {
        protected JsonStandard()
        {
            apiCredentials = new ApiCredentials
            {
                Token = LogInManager.GetToken()
            };
        }

        private ApiCredentials apiCredentials { get; }
        
        [JsonProperty(PropertyName = "api_credentials")]
        public ApiCredentials ApiCredentials => apiCredentials;
    }
}
