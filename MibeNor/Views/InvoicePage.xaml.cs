/*
 * Displays one customer invoice: the constructor builds the XAML, passes the invoice to the view
 * model and then fills the details layout from it, while tapping the QR element opens a popup for
 * the invoice number.
 */
using System;
using MibeNor.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Services;
using MibeNor.Views.PopupViews;
using MibeNor.Classes.Static;

using Invoice = MibeNor.Classes.Common.CustomerInvoice;

namespace MibeNor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InvoicePage : MyContentPage
    {
        internal InvoicePage(Invoice invoice)
        {
            InitializeComponent();
            // Must run before LoadItems, which reads the invoice back through ViewModel.Invoice.
            ViewModel.Init(invoice);
            LoadItems();
        }

        void Qr_OnTapped(object sender, EventArgs e)
        {
            PopupNavigation.Instance.PushAsync(new QrCodePopUp(ViewModel.Invoice.InvoiceNumber));
        }

        void LoadItems()
        {
            // Skips filling when rows already exist, so the item rows are not added twice.
            if (LayoutDetails.Children.Count > 0)
                return;

            var data = ViewModel.Invoice;

            for (int i = 0; i < data.InvoiceItems.Count; i++)
            {
                LayoutDetails.Children.Add(new InvoiceItemLayout(data.InvoiceItems[i]));
                // Each item gets a 5-unit bar below it, so three items give seven children in all,
                // counting the totals row.
                LayoutDetails.Children.Add(new BoxView
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    HeightRequest = 5,
                    Color = Color.FromHex(Constants.ThirdColor)
                });
            }

            LayoutDetails.Children.Add(new InvoiceTotalLayout(data.InvoiceTotals));
        }
    }
}
