/*
 * Response model for a list of stock items plus a separate total count, alongside the shared error
 * fields.
 */
using System.Collections.Generic;
using MibeNor.Classes.ApiClasses;

namespace MibeNor.Classes.UserToolsResponses
{
    internal class StockResponse : HeadersReponse
    {
        public List<Stock> ApiStock { get; set; }
        public int TotalNumberOfStockItems { get; set; }
    }
}
