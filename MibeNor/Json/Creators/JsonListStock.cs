/*
 * Builds a paged stock list request filtered by model codes and store codes, each sent as one
 * comma-joined string; the setters change the filter in place between serializations.
 */
using Newtonsoft.Json;
using MibeNor.Enums;
using MibeNor.Classes.Static;
using MibeNor.Json.Classes;
using System.Runtime.CompilerServices;

namespace MibeNor.Json.Creators
{
    internal class JsonListStock : JsonStandard
    {
        public JsonListStock(string[] modelCodes, string[] storeCodes)
        {
            // A null array becomes an empty string, and so does an empty array; codes {"A1","B2"}
            // give "A1,B2", with no trimming or duplicate removal.
            string models = modelCodes == null ? "" : string.Join(",", modelCodes);
            string stores = storeCodes == null ? "" : string.Join(",", storeCodes);

            filterDefine = new StockFilters
            {
                Models = models,
                Stores = stores
            };
        }

        private StockFilters filterDefine { get; }
       
        [JsonProperty(PropertyName = "filter_define")]
        public StockFilters FilterDefine => filterDefine;

        public void SetOnlyCounted(bool onlyCounted)
        {
            filterDefine.OnlyCounted = onlyCounted ? Constants.ApiOnlyCounted : Constants.ApiNotOnlyCounted;
        }

        public void IncreasePageNumber()
        {
            // Moves the filter to the next page in place; call it once for each page fetched.
            filterDefine.PageNumber++;
        }

        public void SetPageSize(int size)
        {
            filterDefine.PageSize = size;
        }

        public int GetPageSize()
        {
            return filterDefine.PageSize;
        }
    }
}
