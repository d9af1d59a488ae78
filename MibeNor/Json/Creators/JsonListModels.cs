/*
 * Builds a model list request filtered by offer type, choosing the identifier string from the
 * OfferType value.
 */
using Newtonsoft.Json;
using MibeNor.Enums;
using MibeNor.Classes.Static;
using MibeNor.Json.Classes;
using System.Runtime.CompilerServices;

namespace MibeNor.Json.Creators
{
    internal class JsonListModels : JsonStandard
    {
        public JsonListModels(OfferType type)
        {
            string modelTypesToSearch;

            // Men and Women each get their own identifier plus the unisex one, joined by a comma
            // with no space. Every other OfferType value, kids included, falls to the default
            // branch and gets the kids identifier alone, without unisex.
            switch (type)
            {
                case OfferType.Men: modelTypesToSearch = string.Join(",", new[] { Constants.ApiOnOfferMenIdentifier, Constants.ApiOnOfferUnisexIdentifier });
                    break;
                case OfferType.Women:
                    modelTypesToSearch = string.Join(",", new[] {Constants.ApiOnOfferWomenIdentifier, Constants.ApiOnOfferUnisexIdentifier});
                    break;
                default : 
                    modelTypesToSearch = Constants.ApiOnOfferKidsIdentifier;
                    break;
            }

            filterDefine = new ModelsFilters
            {
                IsOnOfferType = modelTypesToSearch
            };
        }

        private ModelsFilters filterDefine { get; }
       
        [JsonProperty(PropertyName = "filter_define")]
        public ModelsFilters FilterDefine => filterDefine;

        /// <summary>
        /// Sets the counting mode on the filter in place, so call it before serialization.
        /// </summary>
        public void SetOnlyCounted(bool onlyCounted)
        {
            filterDefine.OnlyCounted = onlyCounted ? Constants.ApiOnlyCounted : Constants.ApiNotOnlyCounted;
        }
    }
}
