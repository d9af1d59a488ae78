/*
 * Response model that carries one B2B customer alongside the shared error fields.
 */
using MibeNor.Classes.ApiClasses;

namespace MibeNor.Classes.UserToolsResponses
{
    internal class UserResponse : HeadersReponse
    {
        public B2BCustomerClass Customer { get; set; }
    }
}
