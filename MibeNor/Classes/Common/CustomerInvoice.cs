/*
 * Bindable models for a customer's invoice. The invoice holds header data, points earned and
 * spent, a totals block and its line items. The PropertyChanged weaver's attribute adds
 * INotifyPropertyChanged to each class, so bound views refresh when setters run. Date and time are
 * kept both as strings and as a DateTime.
 */
using PropertyChanged;
using System;
using System.Collections.Generic;

namespace MibeNor.Classes.Common
{
    [AddINotifyPropertyChangedInterface]
    class CustomerInvoice
    {
        public string InvoiceNumber { get; set; }
        public string InvoiceQrContent { get; set; }
        public string InvoiceQrUrl { get; set; }
        public string InvoiceDate { get; set; }
        public string InvoiceTime { get; set; }
        public string InvoiceType { get; set; }
        public double PointsEarned { get; set; }
        public double PointsSpend { get; set; }
        public string StoreCode { get; set; }
        public InvoiceTotals InvoiceTotals { get; set; }
        public List<CustomerInvoiceItem> InvoiceItems { get; set; }
        public DateTime InvoiceDateTime { get; set; }
        public bool ShouldHaveColoredBackground { get; set; }
    }

    [AddINotifyPropertyChangedInterface]
    class InvoiceTotals
    {
        public double TotalSub { get; set; }
        public double TotalDiscount { get; set; }
        public double TotalVat { get; set; }
        public double TotalGrand { get; set; }
        public DateTime InvoiceDateTime { get; set; }
        /// <summary>
        /// Adds the discount back onto the grand total. For example, TotalGrand 45 and
        /// TotalDiscount 5 give 50. It has no setter, so it is recalculated on each read.
        /// </summary>
        public double TotalGrandWithoutDiscount
        {
            get => TotalGrand + TotalDiscount;
        }
    }

    [AddINotifyPropertyChangedInterface]
    class CustomerInvoiceItem
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public double Quantity { get; set; }
        public double Price { get; set; }
        public double Discount { get; set; }
        public double TotalGrand { get; set; }
        /// <summary>
        /// Shows the quantity with no decimals and the price with two, in the current culture's
        /// format. For example, 3 and 12.5 give "3 x €12.50".
        /// </summary>
        public string AnalyticTotalGrand
        {
            get => $"{Quantity:F0} x €{Price:F}";
        }
        /// <summary>
        /// Puts the localized discount word before the percentage, rounded to a whole number. For
        /// example, Discount 15 gives that word followed by " -15%".
        /// </summary>
        public string AnalyticDiscount
        {
            get => MibeNor.Resources.AppStrings.DiscountLowerCase + string.Format(" -{0:F0}%", Discount);
        }
    }
}
