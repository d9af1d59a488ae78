using Newtonsoft.Json;
using MibeNor.Classes.Static;

namespace MibeNor.Json.Classes
{
    /// <summary>
    /// Paging fields shared by the customer, invoice and model filters, with defaults so every
    /// request carries valid paging values.
    /// </summary>
    class PagingFilters
    {
        /// <summary>
        /// Page number.
        /// </summary>
        int pageNumber { get; set;  }
        [JsonProperty(PropertyName = "page_number")]
        public int PageNumber
        {
            // A zero backing value, which is what an unset int holds, is reported as page 1.
            get => pageNumber != 0 ? pageNumber : 1;
            // Zero or negative input is stored as 1, so pages start at 1; for example, -3 becomes
            // 1.
            set => pageNumber = (value > 0) ? value : 1;
        }

        /// <summary>
        /// Page size: maximum number of rows to be returned.
        /// </summary>
        int pageSize  { get; set; }
        [JsonProperty(PropertyName = "page_size")]
        public int PageSize
        {
            // Unset means 100 rows.
            get => pageSize != 0 ? pageSize : Constants.ApiMaximumPageSize;
            // Only 1 to 100 is kept; anything else becomes 100, not clamped, so 0 or 500 both give
            // 100.
            set => pageSize = (value > 0 && value <= Constants.ApiMaximumPageSize) ? value : Constants.ApiMaximumPageSize;
        }

        /// <summary>
        /// Only counted: 'Y' to not return records, only the number of records.
        /// </summary>
        string onlyCounted { get; set; }
        [JsonProperty(PropertyName = "only_counted")]
        public string OnlyCounted
        {
            // Defaults to "Y", meaning only a count is returned; callers that need records must
            // set a different value.
            get => !string.IsNullOrEmpty(onlyCounted) ? onlyCounted : Constants.ApiOnlyCounted;
            // A null or empty value cannot clear the flag; it resets to "Y".
            set => onlyCounted = !string.IsNullOrEmpty(value) ? value : Constants.ApiOnlyCounted;
        }
    }
}
