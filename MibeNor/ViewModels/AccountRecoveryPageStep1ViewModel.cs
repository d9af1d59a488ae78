/*
 * Extends CountriesViewModel with one bindable B2B property for the first account-recovery step;
 * the constructor passes AppStrings.AccountRecovery to the base and 15 to InitCustomMargin.
 */
using MibeNor.Classes.ApiClasses;
using MibeNor.Resources;
using Xamarin.Forms;

namespace MibeNor.ViewModels
{
    class AccountRecoveryPageStep1ViewModel : CountriesViewModel
    {
        #region Fields

        B2B _b2bUser;

        #endregion

        #region Methods

        public B2B B2BUser
        {
            set
            {
                // Object.Equals handles null on both sides, so assigning null twice or the same
                // instance again skips OnPropertyChanged.
                if (Equals(_b2bUser, value))
                    return;

                _b2bUser = value;
                OnPropertyChanged();
            }

            get
            {
                return _b2bUser;
            }
        }

        #endregion



        #region Constructor

        public AccountRecoveryPageStep1ViewModel() : base(AppStrings.AccountRecovery)
        {
            InitCustomMargin(15);
        }

        #endregion
    }
}
