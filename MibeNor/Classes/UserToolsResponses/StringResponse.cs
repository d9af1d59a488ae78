/*
 * Response model that carries a single string alongside the shared error fields.
 */
namespace MibeNor.Classes.UserToolsResponses
{
    internal class StringResponse : HeadersReponse
    {
        public string Response { get; set; }
    }
}
