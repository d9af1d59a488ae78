/*
 * Displays one invoice number as both the QR code's content and the header text, and tapping the
 * background dismisses the popup.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MibeNor.Views.PopupViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QrCodePopUp : PopupPage
    {
        public QrCodePopUp(string invoiceNumber)
        {
            InitializeComponent();
            Qr.Content = invoiceNumber;
            LblHeader.Text = invoiceNumber;
        }

        private void Backround_Tapped(object sender, EventArgs e)
        {
            // Clears the entire popup stack, not only this page.
            PopupNavigation.Instance.PopAllAsync();
        }
    }
}
