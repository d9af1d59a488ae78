/*
 * Carries the JSON body for moving points from one customer code to another, with Newtonsoft.Json
 * mapping each property to its snake_case key.
 */
using Newtonsoft.Json;

namespace MibeNor.Json.Classes
{
    internal class TransferMemberPointsFields
    {
        [JsonProperty(PropertyName = "customer_code_from")]
        public string CustomerCodeFrom
        { get; set; }

        [JsonProperty(PropertyName = "customer_code_to")]
        public string CustomerCodeTo
        { get; set; }

        /// <summary>
        /// Points are a decimal, so fractional amounts are allowed.
        /// </summary>
        [JsonProperty(PropertyName = "points_to_transfer")]
        public decimal PointsToTransfer
        { get; set; }

        [JsonProperty(PropertyName = "comments")]
        public string Comments
        { get; set; }

        [JsonProperty(PropertyName = "app_code_365")]
        public string AppCode365
        {
            get;
            set;
        }
    }
}
