/*
 * Response model for an array of models plus a separate total count, with shared error fields.
 */
using MibeNor.Classes.ApiClasses;

namespace MibeNor.Classes.UserToolsResponses
{
    internal class ModelsResponse : HeadersReponse
    {
        public Model[] ApiModels { get; set; }
        public int TotalNumberOfModels { get; set; }
    }
}
