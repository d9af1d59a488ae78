/*
 * Log-in response model that carries the customer plus the shared error fields.
 */
using MibeNor.Classes.ApiClasses;

namespace MibeNor.Classes.UserToolsResponses
{
    internal class LogInResponse : HeadersReponse
    {
        public Customer ApiCustomer { get; set; }
    }
}
