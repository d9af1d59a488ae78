/*
 * Code-behind for an invoice list page. When the page appears it loads the store list if none is
 * cached, and both refresh actions re-fetch the latest invoices through the view model. Selecting
 * an invoice builds its detail page on a thread-pool thread and pushes it. The shared
 * IsNewPageLoading flag drops further selections until a half-second timer clears both the flag
 * and the selection.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MibeNor.Classes.Common;
using MibeNor.Classes.Static;
using MibeNor.Extensions;
using System.Threading.Tasks;
using MibeNor.CustomViews;

namespace MibeNor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListInvoicesPage : MyContentPage
    {
        public ListInvoicesPage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Stores are fetched only when the cached list is null or empty, so later appearances
            // reuse it.
            if (LogInManager.AllStores == null || LogInManager.AllStores.Count == 0)
                await this.GetAllStores();
        }

        private void Refresh_OnClicked(object sender, EventArgs e)
        {
            ViewModel.GetLastInvoices();
        }

        private void MyListView_OnRefreshing(object sender, EventArgs e)
        {
            ViewModel.GetLastInvoices();
        }

        private void ListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection in the timer raises this event again with null, and this
            // guard ignores that event.
            if (e.SelectedItem == null)
                return;

            ShowSelectedInvoice((CustomerInvoice)e.SelectedItem);
        }

        private async void ShowSelectedInvoice(CustomerInvoice invoice)
        {
            if (IsNewPageLoading)
                return;

            IsNewPageLoading = true;

            Page page = null;

            await Task.Run(() =>
            {
                page = new InvoicePage(invoice);
            });

            await Navigation.PushAsync(page);

            // The timer returns false, so it fires once. Selections in the 500 ms after the push
            // are dropped because the flag is still set.
            Device.StartTimer(TimeSpan.FromMilliseconds(500), () =>
            {
                ListView.SelectedItem = null;
                IsNewPageLoading = false;
                return false;
            });
        }
    }
}
