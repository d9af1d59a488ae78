/*
 * Response model that carries an array of loyalty members alongside the shared error fields.
 */
using MibeNor.Classes.ApiClasses;

namespace MibeNor.Classes.UserToolsResponses
{
    internal class LoyaltyMemberTypesResponse : HeadersReponse
    {
        public LoyaltyMember[] ApiLoyaltyMembers { get; set; }
    }
}
