/*
 * Response model that carries one B2B user alongside the shared error fields.
 */
using MibeNor.Classes.ApiClasses;

namespace MibeNor.Classes.UserToolsResponses
{
    internal class B2BResponse : HeadersReponse
    {
        public B2B ApiUser { get; set; }
    }
}
