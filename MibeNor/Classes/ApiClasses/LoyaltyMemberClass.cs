/*
 * Maps the loyalty member types response into an array of tier descriptions that Newtonsoft fills
 * by their wire names.
 */
using Newtonsoft.Json;

namespace MibeNor.Classes.ApiClasses
{
    internal class LoyaltyMemberClass : NewApiResponse
    {
        [JsonProperty(PropertyName = "loyalty_member_types")]
        public LoyaltyMember[] LoyaltyMemberTypes { get; set; }
    }

    internal class LoyaltyMember
    {
        [JsonProperty(PropertyName = "loyalty_member_type_code_365")]
        public string LoyaltyMemberTypeCode365 { get; set; }
        [JsonProperty(PropertyName = "loyalty_member_type_name")]
        public string LoyaltyMemberTypeName { get; set; }
        [JsonProperty(PropertyName = "loyalty_member_type_secondary_code")]
        public string LoyaltyMemberTypeSecondaryCode { get; set; }
        /// <summary>
        /// PointsFrom and PointsTo bound a points range read as decimal; nothing here checks that
        /// From is below To or that ranges of different types do not overlap.
        /// </summary>
        [JsonProperty(PropertyName = "points_from")]
        public decimal PointsFrom { get; set; }
        [JsonProperty(PropertyName = "points_to")]
        public decimal PointsTo { get; set; }
        [JsonProperty(PropertyName = "color_code")]
        public string ColorCode { get; set; }
    }
}
