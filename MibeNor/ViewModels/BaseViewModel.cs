/*
 * Shared base for the app's view models: it implements INotifyPropertyChanged and holds a page
 * title and a root margin. Subclasses raise change events either by name through OnPropertyChanged
 * or by a Prop member through InvokeUiMethod. They set their margin during construction with one
 * of the InitCustomMargin overloads.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace MibeNor.ViewModels
{
    internal abstract class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The properties whose hand-written setters notify through InvokeUiMethod.
        /// </summary>
        protected enum Prop
        {
            ActivationCode, B2BPassword, Customer, CustomerCode, CustomerPoints, CustomerPointsEver,
            FinalButtonText, FinalStepInstuctions, Html, IsLoggingIn, IsRetrievingCustomer,
            IsTryingToLogin, IsValidatingCode, LabelMargin, LabelText, LogoutMargin, Offers, OffersMargin,
            OffersTitle, PrivacyPolicyMargin, QrCodeContent, Rank1Image, Rank1Name, Rank2Image, Rank2Name,
            Rank3Image, Rank3Name, RanksAreVisible, RedeemVoucher1, RedeemVoucher2, RedeemVoucher3,
            SecondStepInstuctions, SelectedPage, ShowLabel, ShowLoading, ShowOffers, UserName,
            View1IsVisible, View2IsVisible, View3IsVisible
        }

        /// <summary>
        /// Raises the change under the enum member's name, so each Prop member must be spelled
        /// exactly like the property it announces; Prop.ShowLoading raises a change for
        /// "ShowLoading".
        /// </summary>
        protected void InvokeUiMethod(Prop property) => OnPropertyChanged(property.ToString());

        /// <summary>
        /// Called with no argument, CallerMemberName supplies the calling member's name, so a
        /// setter can call it bare; nothing is raised when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        public string Title { get; private set; }

        public Thickness RootMargin { get; private set; }

        public bool IsLoading { get; set; }

        protected BaseViewModel(string title)
        {
            Title      = title;
            RootMargin = new Thickness(0);
        }

        public void InitTitle(string title) => Title = title;

        protected void InitCustomMargin(double size) => RootMargin = new Thickness(size);

        /// <summary>
        /// Thickness(width, height) applies width to left and right and height to top and bottom.
        /// </summary>
        protected void InitCustomMargin(double width, double height) => RootMargin = new
            Thickness(width, height);

        protected void InitCustomMargin(double left, double top, double right, double bottom) =>
            RootMargin = new Thickness(left, top, right, bottom);
    }
}
