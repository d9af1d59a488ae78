/*
 * Response model that carries a list of stores alongside the shared error fields.
 */
using System.Collections.Generic;
using MibeNor.Classes.ApiClasses;

namespace MibeNor.Classes.UserToolsResponses
{
    internal class StoreResponse : HeadersReponse
    {
        public List<Store> ApiStores { get; set; }
    }
}
