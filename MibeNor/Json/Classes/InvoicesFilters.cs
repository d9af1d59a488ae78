/*
 * Holds the invoice search criteria that Newtonsoft.Json writes into a request body, along with
 * the paging fields inherited from PagingFilters. Each selection keeps its value in a private
 * auto-property behind a public property that carries the JSON name. The getter turns a null or
 * empty value into an empty string, so every key is written as "" and never as null. Setters store
 * whatever they receive without checking it.
 */
using Newtonsoft.Json;

namespace MibeNor.Json.Classes
{
	/// <summary>
	/// Invoices filters.
	/// </summary>
	class InvoicesFilters : PagingFilters
	{
        /// <summary>
        /// Invoice type.
        /// </summary>
        string invoiceType { get; set; }
		/// <summary>
		/// An unset invoice type is sent as an empty string; no default type is substituted, unlike
		/// the active and eCommerce types in ModelsFilters.
		/// </summary>
		[JsonProperty(PropertyName = "invoice_type")]
		public string InvoiceType
		{
			get => (!string.IsNullOrEmpty(invoiceType)) ? invoiceType : "";
			set => invoiceType = value;
		}

        /// <summary>
        /// Invoice number selection.
        /// </summary>
        string invoiceNumberSelection { get; set; }
		/// <summary>
		/// Reading back after assigning null gives "", so callers cannot tell an unset selection
		/// from an explicitly empty one.
		/// </summary>
		[JsonProperty(PropertyName = "invoice_number_selection")]
		public string InvoiceNumberSelection
		{
			get => (!string.IsNullOrEmpty(invoiceNumberSelection)) ? invoiceNumberSelection : "";
			set => invoiceNumberSelection = value;
		}

        /// <summary>
        /// Invoice customer's code selection.
        /// </summary>
        string invoiceCustomerCodeSelection { get; set; }
		[JsonProperty(PropertyName = "invoice_customer_code_selection")]
		public string InvoiceCustomerCodeSelection
		{
			get => (!string.IsNullOrEmpty(invoiceCustomerCodeSelection)) ? invoiceCustomerCodeSelection : "";
			set => invoiceCustomerCodeSelection = value;
		}

        /// <summary>
        /// Invoice customer's name selection.
        /// </summary>
        string invoiceCustomerNameSelection { get; set; }
		[JsonProperty(PropertyName = "invoice_customer_name_selection")]
		public string InvoiceCustomerNameSelection
		{
			get => (!string.IsNullOrEmpty(invoiceCustomerNameSelection)) ? invoiceCustomerNameSelection : "";
			set => invoiceCustomerNameSelection = value;
		}

        /// <summary>
        /// Invoice customer's email selection.
        /// </summary>
        string invoiceCustomerEmailSelection { get; set; }
		[JsonProperty(PropertyName = "invoice_customer_email_selection")]
		public string InvoiceCustomerEmailSelection
		{
			get => (!string.IsNullOrEmpty(invoiceCustomerEmailSelection)) ? invoiceCustomerEmailSelection : "";
			set => invoiceCustomerEmailSelection = value;
		}

        /// <summary>
        /// Invoice customer's phone selection.
        /// </summary>
        string invoiceCustomerPhoneSelection { get; set; }
		[JsonProperty(PropertyName = "invoice_customer_phone_selection")]
		public string InvoiceCustomerPhoneSelection
		{
			get => (!string.IsNullOrEmpty(invoiceCustomerPhoneSelection)) ? invoiceCustomerPhoneSelection : "";
			set => invoiceCustomerPhoneSelection = value;
		}

        /// <summary>
        /// Invoice date from (format YYYY-MM-DD).
        /// </summary>
        string fromDate { get; set; }
		/// <summary>
		/// The date passes through as text; the YYYY-MM-DD format named in the summary is neither
		/// checked nor parsed here.
		/// </summary>
		[JsonProperty(PropertyName = "from_date")]
		public string FromDate
		{
			get => (!string.IsNullOrEmpty(fromDate)) ? fromDate : "";
			set => fromDate = value;
		}

        /// <summary>
        /// Invoice date to (format YYYY-MM-DD).
        /// </summary>
        string toDate { get; set; }
		/// <summary>
		/// Setting ToDate to null still serializes to_date as an empty string, because the getter
		/// replaces null before Newtonsoft.Json reads the value.
		/// </summary>
		[JsonProperty(PropertyName = "to_date")]
		public string ToDate
		{
			get => (!string.IsNullOrEmpty(toDate)) ? toDate : "";
			set => toDate = value;
		}
    }
}
