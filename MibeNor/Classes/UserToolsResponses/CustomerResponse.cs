/*
 * Response model that carries one customer alongside the shared error fields.
 */
using MibeNor.Classes.ApiClasses;

namespace MibeNor.Classes.UserToolsResponses
{
    internal class CustomerResponse : HeadersReponse
    {
        public Customer ApiCustomer { get; set; }
    }
}
