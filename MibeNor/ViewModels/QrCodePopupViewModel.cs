using System;
using System.ComponentModel;
using MibeNor.Classes.Static;

namespace MibeNor.ViewModels
{
    /// <summary>
    /// Implements INotifyPropertyChanged by hand so each setter raises the event only on a real
    /// change.
    /// </summary>
    class QrCodePopupViewModel : INotifyPropertyChanged
    {
        #region InvoiceNumber

        /// <summary>
        ///     The backing field for the InvoiceNumber property.
        /// </summary>
        string _invoiceNumber;

        /// <summary>
        ///     Gets or sets the InvoiceNumber Property. This property notifies when changed.
        /// </summary>
        public string InvoiceNumber
        {
            get { return _invoiceNumber; }
            // Ordinal comparison treats values differing only in case or culture as a change and
            // notifies.
            set
            {
                // Check if the new value is the same as the backing field.
                if (String.Equals(_invoiceNumber, value, StringComparison.Ordinal))
                    return;

                // Set the property value.
                _invoiceNumber = value;

                // Fire the PropertyChanged Event.
                OnPropertyChanged(nameof(InvoiceNumber));
            }
        }
        #endregion

        #region ImageUrl

        /// <summary>
        ///     The backing field for the ImageUrl property.
        /// </summary>
        string _imageUrl;

        /// <summary>
        ///     Gets or sets the ImageUrl Property. This property notifies when changed.
        /// </summary>
        public string ImageUrl
        {
            get { return _imageUrl; }
            set
            {
                // Check if the new value is the same as the backing field.
                if (String.Equals(_imageUrl, value, StringComparison.Ordinal))
                    return;

                // Set the property value.
                _imageUrl = value;

                // Fire the PropertyChanged Event.
                OnPropertyChanged(nameof(ImageUrl));
            }
        }
        #endregion

        #region LoadingUrl

        /// <summary>
        ///     The backing field for the LoadingUrl property.
        /// </summary>
        string _loadingUrl;

        /// <summary>
        ///     Gets or sets the LoadingUrl Property. This property notifies when changed.
        /// </summary>
        public string LoadingUrl
        {
            get { return _loadingUrl; }
            set
            {
                // Check if the new value is the same as the backing field.
                if (String.Equals(_loadingUrl, value, StringComparison.Ordinal))
                    return;

                // Set the property value.
                _loadingUrl = value;

                // Fire the PropertyChanged Event.
                OnPropertyChanged(nameof(LoadingUrl));
            }
        }
        #endregion
        /// <summary>
        /// The spinner image depends on whether an invoice number is present: "loadingwhite" when
        /// it is null, empty or whitespace, otherwise "loading".
        /// </summary>
        public QrCodePopupViewModel(string invoiceNumber, string imageUrl)
        {
            // Each assignment goes through the setter, so these raise PropertyChanged; no handler
            // can be attached yet during construction.
            InvoiceNumber = invoiceNumber;
            ImageUrl = imageUrl;
            if (string.IsNullOrWhiteSpace(invoiceNumber))
            {
                LoadingUrl = Constants.ImageLoadingWhite;
            }
            else
            {
                LoadingUrl = Constants.ImageLoading;
            }
        }

        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copying the event through ?. means nothing is raised when no view has subscribed.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
