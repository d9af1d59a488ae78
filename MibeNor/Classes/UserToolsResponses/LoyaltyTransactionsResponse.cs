/*
 * Response model that carries a list of loyalty transactions alongside the shared error fields
 * from its base.
 */
using System.Collections.Generic;
using MibeNor.Classes.ApiClasses;

namespace MibeNor.Classes.UserToolsResponses
{
    internal class LoyaltyTransactionsResponse : HeadersReponse
    {
        public List<LoyaltyTransaction> ApiLoyaltyTransactions { get; set; }
    }
}
