/*
 * Response model with a success flag and a row id, plus the shared error fields.
 */
namespace MibeNor.Classes.UserToolsResponses
{
    internal class SuccessResponse : HeadersReponse
    {
        public bool IsSuccess { get; set; }

        public string TableRowId { get; set; }
    }
}
