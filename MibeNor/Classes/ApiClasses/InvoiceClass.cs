/*
 * Describes the JSON for an invoice list response. The response holds a list of wrapper entries,
 * each wrapping one invoice, which splits into a header with totals and points and a list of line
 * details. Newtonsoft fills the nested types top-down by the mapped field names, and every type
 * here is internal to the assembly.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MibeNor.Classes.ApiClasses
{
    /// <summary>
    /// Adds the invoice list on top of whatever the shared NewApiResponse base carries.
    /// </summary>
    internal class InvoiceClass : NewApiResponse
    {
        [JsonProperty(PropertyName = "list_invoices")]
        public List<ListInvoice> ListInvoices { get; set; }
    }

    internal class ListInvoice
    {
        [JsonProperty(PropertyName = "invoice")]
        public Invoice Invoice { get; set; }
    }

    internal class Invoice
    {
        [JsonProperty(PropertyName = "invoice_header")]
        public InvoiceHeader InvoiceHeader { get; set; }

        [JsonProperty(PropertyName = "list_invoice_details")]
        public List<ListInvoiceDetail> ListInvoiceDetails { get; set; }
    }

    internal class InvoiceHeader
    {
        [JsonProperty(PropertyName = "invoice_no_365")]
        public string InvoiceNo365 { get; set; }

        [JsonProperty(PropertyName = "invoice_type")]
        public string InvoiceType { get; set; }

        /// <summary>
        /// Newtonsoft converts the date text into a DateTime during deserialization, and a value it
        /// cannot parse makes the whole response fail to deserialize.
        /// </summary>
        [JsonProperty(PropertyName = "invoice_date_utc0")]
        public DateTime InvoiceDateUtc0 { get; set; }

        [JsonProperty(PropertyName = "points_earned")]
        public double PointsEarned { get; set; }

        [JsonProperty(PropertyName = "points_redeemed")]
        public double PointsRedeemed { get; set; }

        [JsonProperty(PropertyName = "store_code_365")]
        public string StoreCode365 { get; set; }

        [JsonProperty(PropertyName = "total_sub")]
        public double TotalSub { get; set; }

        [JsonProperty(PropertyName = "total_discount")]
        public double TotalDiscount { get; set; }

        [JsonProperty(PropertyName = "total_vat")]
        public double TotalVat { get; set; }

        [JsonProperty(PropertyName = "total_grand")]
        public double TotalGrand { get; set; }
    }

    internal class ListInvoiceDetail
    {
        [JsonProperty(PropertyName = "item_code_365")]
        public string ItemCode365 { get; set; }

        [JsonProperty(PropertyName = "item_name")]
        public string ItemName { get; set; }

        [JsonProperty(PropertyName = "line_quantity")]
        public double LineQuantity { get; set; }

        /// <summary>
        /// Unit price including VAT; the discount percentage and line total below are separate wire
        /// values, not computed from it here.
        /// </summary>
        [JsonProperty(PropertyName = "line_price_include_vat")]
        public double LinePriceIncludeVat { get; set; }

        [JsonProperty(PropertyName = "line_discount_percentage")]
        public double LineDiscountPercentage { get; set; }

        [JsonProperty(PropertyName = "line_total_grand")]
        public double LineTotalGrand { get; set; }
    }
}
