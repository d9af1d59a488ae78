/*
 * Shared base for the response models: an error flag plus a title and context text describing the
 * error.
 */
namespace MibeNor.Classes.UserToolsResponses
{
    internal abstract class HeadersReponse
    {
        public bool HasError { get; set; }

        public string ErrorTitle { get; set; }

        public string ErrorContext { get; set; }
    }
}
