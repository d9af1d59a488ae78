/*
 * Code-behind for a page that lists offers of one type and opens an offer's link when it is
 * tapped. The constructor sets the title from the type, and any type other than Men or Women gets
 * the Kids title. The first OnAppearing starts a one-time load. That load fetches the store list
 * if it is empty, then the offers of this type, then the stock for those offers' codes, and passes
 * both results to the view model. Every exit from the load clears ShowLoading.
 */
using System;
using System.Linq;
using MibeNor.Classes.ApiClasses;
using MibeNor.Classes.Static;
using MibeNor.Classes.UserToolsResponses;
using MibeNor.Enums;
using MibeNor.Extensions;
using MibeNor.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MibeNor.Views.Offers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OffersPage
    {
        /// <summary>
        /// Stored so GetAllOffers can request offers of the same type the title was chosen from.
        /// </summary>
        private readonly OfferType OfferType;

        public OffersPage(OfferType type)
        {
            InitializeComponent();

            OfferType = type;

            switch (type)
            {
                case OfferType.Men:
                    ViewModel.InitTitle(AppStrings.Men);
                    break;
                case OfferType.Women:
                    ViewModel.InitTitle(AppStrings.Women);
                    break;
                default:
                    ViewModel.InitTitle(AppStrings.Kids);
                    break;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Reappearing after the first load does not fetch again.
            if (IsPageLoaded)
                return;

            IsPageLoaded = true;

            GetAllOffers();
        }

        private void ListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var selected = (Model) e.SelectedItem;

            if(selected == null)
                return;

            // Clearing the selection lets the same row be tapped again. The resulting event
            // carries null, which the check above ignores.
            ListView.SelectedItem = null;

            try
            {
                 // A null or malformed OfferUrl makes the Uri constructor throw, and the empty
                 // catch turns the tap into a no-op.
                 Device.OpenUri(new Uri(selected.OfferUrl));
            }
            catch
            {
            }
        }

        private async void GetAllOffers()
        {
            if(ViewModel.IsLoading)
                return;

            ViewModel.ShowLoading = true;

            // Stores are loaded before offers whenever the cached list is null or empty.
            if (LogInManager.AllStores == null || LogInManager.AllStores.Count < 1)
                await this.GetAllStores();

            var offersRes = await UserTools.GetAllOffers(OfferType);

            // A true result from InitIfError ends the load, so later requests never run on a
            // failed response.
            if (ViewModel.InitIfError(offersRes))
            {
                ViewModel.ShowLoading = false;
                return;
            }

            if (!ViewModel.InitIfHasOffers(offersRes))
            {
                ViewModel.ShowLoading = false;
                return;
            }

            // One request covers every offer's code, so offers with codes A and B send the single
            // array [A, B].
            var getStockRes = await UserTools.GetAllStockStoreItems(offersRes.ApiModels.Select(c => c.Code).ToArray());
            if (ViewModel.InitIfError(getStockRes))
            {
                ViewModel.ShowLoading = false;
                return;
            }

            // Both responses reach the view model together, only after each has passed its error
            // check.
            ViewModel.InitOffersFromApiResponse(offersRes, getStockRes);

            ViewModel.ShowLoading = false;
        }
    }
}
