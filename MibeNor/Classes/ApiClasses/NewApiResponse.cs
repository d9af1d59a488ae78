/*
 * Json.NET targets for the API's replies: each reply class derives from NewApiResponse, so the
 * api_response envelope with code, message and id is read alongside whatever payload the subclass
 * adds. JsonProperty names tie the snake_case JSON keys to the C# properties. Single B2B users and
 * customers come as nested objects, and the customer list comes as a List of Customer.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace MibeNor.Classes.ApiClasses
{
    class NewApiResponse
    {
        [JsonProperty(PropertyName = "api_response")]
        public ApiResponse ApiResponse { get; set; }
    }

    /// <summary>
    /// Status block shared by every reply class; ResponseCode is a string, so callers compare it as
    /// text.
    /// </summary>
    class ApiResponse
    {
        [JsonProperty(PropertyName = "response_code")]
        public string ResponseCode { get; set; }

        [JsonProperty(PropertyName = "response_msg")]
        public string ResponseMsg { get; set; }

        [JsonProperty(PropertyName = "response_id")]
        public string ResponseId { get; set; }
    }

    class B2BClass : NewApiResponse
    {
        [JsonProperty(PropertyName = "b2b_user")]
        public B2B B2BUser { get; set; }
    }

    /// <summary>
    /// Reads a customer and its B2B user from the same reply.
    /// </summary>
    class B2BCustomerClass : NewApiResponse
    {
        [JsonProperty(PropertyName = "customer")]
        public Customer Customer { get; set; }

        [JsonProperty(PropertyName = "b2b_user")]
        public B2B B2BUser { get; set; }
    }

    class B2B
    {
        [JsonProperty(PropertyName = "user_name_365")]
        public string UserName365 { get; set; }

        [JsonProperty(PropertyName = "customer_code_365")]
        public string CustomerCode365 { get; set; }

        /// <summary>
        /// The generic boolean_field_01 to 04 slots of the B2B user get their meaning here: 01 is
        /// read as account-not-activated, and 02 to 04 as the men, women and kids shoe flags.
        /// </summary>
        [JsonProperty(PropertyName = "boolean_field_01_value")]
        public bool AccountNotActivated { get; set; }

        [JsonProperty(PropertyName = "boolean_field_02_value")]
        public bool MenShoes { get; set; }

        [JsonProperty(PropertyName = "boolean_field_03_value")]
        public bool WomenShoes { get; set; }

        [JsonProperty(PropertyName = "boolean_field_04_value")]
        public bool KidsShoes { get; set; }
    }

    class CountResponseClass : NewApiResponse
    {
        [JsonProperty(PropertyName = "total_count_list_invoices")]
        public int TotalCountListInvoices { get; set; }

        /// <summary>
        /// The JSON key total_count_list_items fills a property with a different name,
        /// TotalCountListItemStock.
        /// </summary>
        [JsonProperty(PropertyName = "total_count_list_items")]
        public int TotalCountListItemStock { get; set; }        

        [JsonProperty(PropertyName = "count")]
        public int Count { get; set; }
    }

    class CustomerClass : NewApiResponse
    {
        [JsonProperty(PropertyName = "customer")]
        public Customer Customer { get; set; }
    }

    class ListCustomerClass : NewApiResponse
    {
        [JsonProperty(PropertyName = "list_customers")]
        public List<Customer> ListCustomers { get; set; }
    }
}
