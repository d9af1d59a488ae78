/*
 * Loads the customer's last invoices for the invoices page. The constructor starts GetLastInvoices
 * without awaiting it, so the view model returns with an empty Invoices collection that fills in
 * later. InitCollection converts the API response into CustomerInvoice objects with local-time
 * dates. It sorts them newest first, flags alternate ones for a coloured background, and adds them
 * to the bound collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using PropertyChanged;
using MibeNor.Classes.ApiClasses;
using MibeNor.Classes.Common;
using MibeNor.Classes.Static;
using MibeNor.Resources;

namespace MibeNor.ViewModels
{
    internal class ListInvoicesPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Set during the API call; it is cleared when the call ends, with or without an error.
        /// </summary>
        public bool                               LoadingFromApi { get; set; }
        public ObservableCollection<CustomerInvoice> Invoices       { get; set; }

        public ListInvoicesPageViewModel() : base(AppStrings.Invoices)
        {
            Invoices = new ObservableCollection<CustomerInvoice>();

            // An async void method cannot be awaited; callers see completion only through
            // LoadingFromApi and Invoices.
            GetLastInvoices();
        }

        public async void GetLastInvoices()
        {
            LoadingFromApi = true;

            // LogInManager.Customer must already be set, since its CustomerCode365 is read here.
            var response = await UserTools.GetCustomerLast10Invoices(LogInManager.Customer.CustomerCode365);

            // A non-blank ErrorContext leaves Invoices untouched, so a failed refresh keeps the
            // previous list.
            if (!string.IsNullOrWhiteSpace(response.ErrorContext))
            {
                LoadingFromApi = false;
                return;
            }

            InitCollection(response.ApiInvoices);
            LoadingFromApi = false;
        }

        private void InitCollection(IReadOnlyList<ListInvoice> invoices)
        {
            // Clearing first makes repeated calls replace, rather than append to, the shown
            // invoices.
            Invoices.Clear();

            var cInvoices = new List<CustomerInvoice>();

            for (var i = 0; i < invoices.Count; i++)
            {
                var invoiceItems = new List<CustomerInvoiceItem>();

                // Each invoice's detail lines become CustomerInvoiceItem rows, priced with the
                // VAT-inclusive line price.
                var listInvoiceDetails = invoices[i].Invoice.ListInvoiceDetails;

                for (int j = 0; j < listInvoiceDetails.Count; j++)
                {
                    invoiceItems.Add(
                        new CustomerInvoiceItem
                        {
                            Code          = listInvoiceDetails[j].ItemCode365,
                            Name          = listInvoiceDetails[j].ItemName,
                            Quantity      = listInvoiceDetails[j].LineQuantity,
                            Price         = listInvoiceDetails[j].LinePriceIncludeVat,
                            Discount      = listInvoiceDetails[j].LineDiscountPercentage,
                            TotalGrand    = listInvoiceDetails[j].LineTotalGrand
                        });
                }

                var header = invoices[i].Invoice.InvoiceHeader;

                var invoiceTotals = new InvoiceTotals
                {
                    TotalSub = header.TotalSub,
                    TotalDiscount = header.TotalDiscount,
                    TotalVat = header.TotalVat,
                    TotalGrand = header.TotalGrand,
                    InvoiceDateTime = header.InvoiceDateUtc0.ToLocalTime()
                };

                var invoice = new CustomerInvoice
                {
                    InvoiceNumber    = header.InvoiceNo365,
                    InvoiceQrContent = header.InvoiceNo365,
                    InvoiceDate      = header.InvoiceDateUtc0.ToLocalTime().ToString(Constants.DATE_FORMAT),
                    InvoiceTime      = header.InvoiceDateUtc0.ToLocalTime().ToString(Constants.TIME_FORMAT),
                    InvoiceType      = header.InvoiceType,
                    PointsEarned     = header.PointsEarned,
                    PointsSpend      = header.PointsRedeemed,
                    StoreCode        = header.StoreCode365,
                    InvoiceTotals    = invoiceTotals,
                    InvoiceItems     = invoiceItems,
                    InvoiceDateTime  = header.InvoiceDateUtc0.ToLocalTime()
                };

                cInvoices.Add(invoice);
            }

            // Sorting happens before stripes are assigned, so the stripes follow the displayed
            // order.
            cInvoices = cInvoices.OrderByDescending(c => c.InvoiceDateTime).ToList();

            for (var i = 0; i < cInvoices.Count; i++)
            {
                // color Items
                if (i % 2 == 1)
                {
                    cInvoices[i].ShouldHaveColoredBackground = true;
                }

                Invoices.Add(cInvoices[i]);
            }
        }
    }
}
