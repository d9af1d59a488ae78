using Newtonsoft.Json;
using MibeNor.Classes.Static;
using MibeNor.Json.Classes;

namespace MibeNor.Json.Creators
{
    /// <summary>
    /// Builds the body for a point transfer between two members, with the app code fixed to
    /// Constants.AppCodeIn365 so callers cannot set it.
    /// </summary>
    class JsonTransferMemberPoints : JsonStandard
    {
        /// <summary>
        /// Set only by the constructor; the read-only TransferPoints is what gets serialized as
        /// "transfer_points".
        /// </summary>
        TransferMemberPointsFields transferPoints { get; set; }

        [JsonProperty(PropertyName = "transfer_points")]
        public TransferMemberPointsFields TransferPoints => transferPoints;


        public JsonTransferMemberPoints(string fromCustomerCode, string toCustomerCode, int pointsToTransfer, string comments)
        {
            transferPoints = new TransferMemberPointsFields
            {
                CustomerCodeFrom = fromCustomerCode,
                CustomerCodeTo = toCustomerCode,
                PointsToTransfer = pointsToTransfer,
                Comments = comments,
                AppCode365 = Constants.AppCodeIn365
            };
        }
    }
}
