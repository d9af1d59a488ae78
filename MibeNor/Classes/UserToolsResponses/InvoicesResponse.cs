/*
 * Response model for a list of invoices plus a separate total count, alongside the shared error
 * fields.
 */
using System.Collections.Generic;
using MibeNor.Classes.ApiClasses;

namespace MibeNor.Classes.UserToolsResponses
{
    internal class InvoicesResponse : HeadersReponse
    {
        public List<ListInvoice> ApiInvoices { get; set; }
        public int TotalNumberOfInvoices { get; set; }
    }
}
