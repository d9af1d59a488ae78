/*
 * Builds a customer list request that filters on Tel1 by the given mobile phone.
 */
using Newtonsoft.Json;
using MibeNor.Classes.Static;
using MibeNor.Json.Classes;

namespace MibeNor.Json.Creators
{
    internal class JsonListCustomers : JsonStandard
    {
        public JsonListCustomers(string mobilePhone)
        {
            filterDefine = new CustomerFilters
            {
                Tel1Selection = mobilePhone
            };
        }

        private CustomerFilters filterDefine { get; }
       
        [JsonProperty(PropertyName = "filter_define")]
        public CustomerFilters FilterDefine => filterDefine;

        /// <summary>
        /// Changes the filter object in place, so it must run before the request is serialized;
        /// true and false map to the two API counting constants.
        /// </summary>
        public void SetOnlyCounted(bool onlyCounted)
        {
            filterDefine.OnlyCounted = onlyCounted ? Constants.ApiOnlyCounted : Constants.ApiNotOnlyCounted;
        }
    }
}
