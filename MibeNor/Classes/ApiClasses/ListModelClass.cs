/*
 * Holds a models list response: the Model array plus a separately reported total count.
 */
using Newtonsoft.Json;

namespace MibeNor.Classes.ApiClasses
{
    internal class ListModelClass : NewApiResponse
    {
        [JsonProperty(PropertyName = "total_count_list_models")]
        public int TotalListCount { get; set; }

        [JsonProperty(PropertyName = "list_models")]
        public Model[] Models { get; set; }
    }
}
