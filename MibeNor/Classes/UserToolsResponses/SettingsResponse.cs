/*
 * Response model that carries an ApiSettings object alongside the shared error fields.
 */
using MibeNor.Classes.ApiClasses;

namespace MibeNor.Classes.UserToolsResponses
{
    internal class SettingsResponse : HeadersReponse
    {
        public ApiSettings Settings { get; set; }
    }
}
