/*
 * Response model for a list of customers plus a separate total count, alongside the shared error
 * fields.
 */
using System.Collections.Generic;
using MibeNor.Classes.ApiClasses;

namespace MibeNor.Classes.UserToolsResponses
{
    internal class CustomersResponse : HeadersReponse
    {
        public List<Customer> ApiCustomers { get; set; }
        public int TotalNumberOfCustomers { get; set; }
    }
}
