/*
 * Builds a paged invoice list request for one customer, restricted to the "sale" invoice type. The
 * setters change the paging and counting settings on the filter object in place, so one instance
 * can be serialized again for each page.
 */
using Newtonsoft.Json;
using MibeNor.Classes.Static;
using MibeNor.Json.Classes;

namespace MibeNor.Json.Creators
{
    internal class JsonListInvoices : JsonStandard
    {
        private const string InvoiceTypeSale = "sale";
        private const string InvoiceTypeReturn = "sale return";
        private const string InvoiceTypeAll = "all";

        public JsonListInvoices(string customerCode365)
        {
            filterDefine = new InvoicesFilters
            {
                InvoiceType = InvoiceTypeSale,
                InvoiceCustomerCodeSelection = customerCode365
            };
        }

        private InvoicesFilters filterDefine { get; }
        
        [JsonProperty(PropertyName = "filter_define")]
        public InvoicesFilters FilterDefine => filterDefine;

        public void SetOnlyCounted(bool onlyCounted)
        {
            filterDefine.OnlyCounted = onlyCounted ? Constants.ApiOnlyCounted : Constants.ApiNotOnlyCounted;
        }

        /// <summary>
        /// Adds one to the current page number; the starting value comes from InvoicesFilters.
        /// </summary>
        public void IncreasePageNumber()
        {
            filterDefine.PageNumber++;
        }

        public void SetPageSize(int size)
        {
            filterDefine.PageSize = size;
        }

        public int GetPageSize()
        {
            return filterDefine.PageSize;
        }
    }
}
