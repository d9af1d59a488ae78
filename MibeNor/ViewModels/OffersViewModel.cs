/*
 * Backs an offers list that shows a loading state, a message label or the offers themselves.
 * ShowOffers is derived from ShowLoading and ShowLabel, so both of those setters also raise a
 * change for ShowOffers. InitOffersFromApiResponse fills Offers from a models response and marks
 * each model's stock from a stock response. InitIfError and InitIfHasOffers switch to the message
 * label when there is an error or no offers.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using MibeNor.Classes.ApiClasses;
using MibeNor.Classes.Static;
using MibeNor.Classes.UserToolsResponses;
using MibeNor.Enums;
using MibeNor.Resources;

namespace MibeNor.ViewModels
{
    class OffersViewModel : BaseViewModel
    {
        bool _showLoading;
        public bool ShowLoading
        {
            get => _showLoading;
            set
            {
                if (_showLoading == value) return;
                _showLoading = value;
                // ShowOffers has no setter of its own, so its change is announced here, before the
                // change to ShowLoading.
                InvokeUiMethod(Prop.ShowOffers);
                InvokeUiMethod(Prop.ShowLoading);
            }
        }

        bool _showLabel;
        public bool ShowLabel
        {
            get => _showLabel;
            set
            {
                if (_showLabel == value) return;
                _showLabel = value;
                InvokeUiMethod(Prop.ShowOffers);
                InvokeUiMethod(Prop.ShowLabel);
            }
        }

        public bool ShowOffers => !ShowLoading && !ShowLabel;

        Thickness _offersMargin;
        public Thickness OffersMargin
        {
            get => _offersMargin;
            private set
            {
                if (_offersMargin == value) return;
                _offersMargin = value;
                InvokeUiMethod(Prop.OffersMargin);
            }
        }

        ObservableCollection<Model> _offers;
        public ObservableCollection<Model> Offers
        {
            get => _offers;
            set
            {
                if (Equals(_offers, value)) return;
                _offers = value;
                InvokeUiMethod(Prop.Offers);
            }
        }

        string _labelText;
        public string LabelText
        {
            get => _labelText;
            private set
            {
                if (string.Equals(_labelText, value, System.StringComparison.Ordinal)) return;
                _labelText = value;
                InvokeUiMethod(Prop.LabelText);
            }
        }

        public OffersViewModel() : base("")
        {
            // Sets a vertical margin only, taken from the DeviceHelper half-width spacing.
            OffersMargin = new Thickness(0, DeviceHelper.OffersHalfWidthSpacing.Value);
            Offers = new ObservableCollection<Model>();
        }

        public void InitOffersFromApiResponse(ModelsResponse modelRes, StockResponse stockRes)
        {
            // The same collection is cleared and refilled rather than replaced, so the bound list
            // sees item changes and Offers itself raises no property change.
            Offers.Clear();
            for (var i = 0; i < modelRes.TotalNumberOfModels; i++)
            {
                var model = modelRes.ApiModels[i];
                // Stock is summed over every stock row that carries the model's code.
                var stockItems = stockRes.ApiStock.Where(c => c.ModelCode == model.Code).ToArray();
                // Example: rows with 3 and 2 available and 4 reserved leave 1, so the model is in
                // stock. A result of 0.5 leaves it out of stock, and a model with no stock rows is
                // always marked out of stock.
                if (stockItems.Length != 0)
                    model.OutOfStock = stockItems.Sum(c => c.StockAvailable) - stockItems.Sum(c => c.StockReserved) < decimal.One;
                else model.OutOfStock = true;
                Offers.Add(model);
            }

            // Only the label is hidden here and ShowLoading is left as it is, so ShowOffers
            // becomes true only once loading is also off.
            ShowLabel = false;
        }

        /// <summary>
        /// A true result means the message label is now showing the unexpected-error text.
        /// </summary>
        public bool InitIfError(HeadersReponse response)
        {
            if (response.HasError)
            {
                ShowLabel = true;
                LabelText = AppStrings.UnexpectedError;
                return true;
            }

            return false;
        }

        public bool InitIfHasOffers(ModelsResponse modelRes)
        {
            // One model is enough. With none, the no-offers text is shown and the method returns
            // false.
            if (modelRes.ApiModels.Length >= 1) return true;

            ShowLabel = true;
            LabelText = AppStrings.NoOffersAvailable;
            return false;
        }
    }
}
