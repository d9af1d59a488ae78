/*
 * Holds the bindable state of the second account-recovery step: the entered activation code, user
 * name, password and its repeat, the user and phone details, and three error flags with their
 * messages. Every property follows one pattern: it stores the value and calls OnPropertyChanged
 * only when the value differs from the current one. No validation happens in this class, so the
 * HasIncorrect flags and Incorrect texts change only when something outside it sets them. The
 * constructor sets InstructionsText from AppStrings.AccountRecoveryStep2 after calling
 * InitCustomMargin(15).
 */
using MibeNor.Classes.ApiClasses;
using MibeNor.Resources;
using System;
using Xamarin.Forms;

namespace MibeNor.ViewModels
{
    class AccountRecoveryPageStep2ViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Backing fields for the properties below; within this class they are written only through
        /// those setters, so every change passes the equality check first.
        /// </summary>
        string _instructionsText;
        string _selectedActivationCode;
        string _selectedUserName;
        string _selectedPassword;
        string _selectedPasswordRepeat;
        B2B _b2bUser;
        string _userPhone;
        string _userCountryIso;
        /// <summary>
        /// Each flag pairs with a text field (HasIncorrectCode with IncorrectCodeText, and so on),
        /// but nothing here keeps a pair consistent, so setting one leaves the other untouched.
        /// </summary>
        bool _hasIncorrectCode;
        bool _hasIncorrectPassword;
        bool _hasIncorrectSecondPassword;
        string _incorrectCodeText;
        string _incorrectPasswordText;
        string _incorrectSecondPasswordText;

        #endregion

        #region Methods

        public string InstructionsText
        {
            set
            {
                // Static string.Equals is ordinal and null-safe; null and an empty string count as
                // different, so changing a field from null to "" still calls OnPropertyChanged
                // once.
                if (string.Equals(_instructionsText, value))
                    return;

                _instructionsText = value;
                OnPropertyChanged();
            }

            get
            {
                return _instructionsText;
            }
        }

        public string SelectedActivationCode
        {
            set
            {
                if (string.Equals(_selectedActivationCode, value))
                    return;

                _selectedActivationCode = value;
                OnPropertyChanged();
            }

            get
            {
                return _selectedActivationCode;
            }
        }

        public string SelectedUserName
        {
            set
            {
                if (string.Equals(_selectedUserName, value))
                    return;

                _selectedUserName = value;
                OnPropertyChanged();
            }

            get
            {
                return _selectedUserName;
            }
        }

        public string SelectedPassword
        {
            set
            {
                if (string.Equals(_selectedPassword, value))
                    return;

                _selectedPassword = value;
                OnPropertyChanged();
            }

            get
            {
                return _selectedPassword;
            }
        }

        public string SelectedPasswordRepeat
        {
            set
            {
                // Stored apart from SelectedPassword; nothing in this class compares the two or
                // sets HasIncorrectSecondPassword from them.
                if (string.Equals(_selectedPasswordRepeat, value))
                    return;

                _selectedPasswordRepeat = value;
                OnPropertyChanged();
            }

            get
            {
                return _selectedPasswordRepeat;
            }
        }

        public B2B B2BUser
        {
            set
            {
                // Object.Equals uses B2B's own Equals if B2B overrides it, otherwise reference
                // equality, in which case a new instance with the same data counts as a change.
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

        public string UserPhone
        {
            set
            {
                if (string.Equals(_userPhone, value))
                    return;

                _userPhone = value;
                OnPropertyChanged();
            }

            get
            {
                return _userPhone;
            }
        }

        public string UserCountryIso
        {
            set
            {
                if (string.Equals(_userCountryIso, value))
                    return;

                _userCountryIso = value;
                OnPropertyChanged();
            }

            get
            {
                return _userCountryIso;
            }
        }

        public bool HasIncorrectCode
        {
            set
            {
                // Plain value comparison: assigning false to a flag that is still at its default
                // false skips OnPropertyChanged.
                if (_hasIncorrectCode == value)
                    return;

                _hasIncorrectCode = value;
                OnPropertyChanged();
            }

            get
            {
                return _hasIncorrectCode;
            }
        }

        public bool HasIncorrectPassword
        {
            set
            {
                if (_hasIncorrectPassword == value)
                    return;

                _hasIncorrectPassword = value;
                OnPropertyChanged();
            }

            get
            {
                return _hasIncorrectPassword;
            }
        }

        public bool HasIncorrectSecondPassword
        {
            set
            {
                if (_hasIncorrectSecondPassword == value)
                    return;

                _hasIncorrectSecondPassword = value;
                OnPropertyChanged();
            }

            get
            {
                return _hasIncorrectSecondPassword;
            }
        }

        public string IncorrectCodeText
        {
            set
            {
                if (string.Equals(_incorrectCodeText, value))
                    return;

                _incorrectCodeText = value;
                OnPropertyChanged();
            }

            get
            {
                return _incorrectCodeText;
            }
        }

        public string IncorrectPasswordText
        {
            set
            {
                if (string.Equals(_incorrectPasswordText, value))
                    return;

                _incorrectPasswordText = value;
                OnPropertyChanged();
            }

            get
            {
                return _incorrectPasswordText;
            }
        }

        public string IncorrectSecondPasswordText
        {
            set
            {
                if (string.Equals(_incorrectSecondPasswordText, value))
                    return;

                _incorrectSecondPasswordText = value;
                OnPropertyChanged();
            }

            get
            {
                return _incorrectSecondPasswordText;
            }
        }

        #endregion



        #region Constructor

        public AccountRecoveryPageStep2ViewModel() : base(AppStrings.AccountRecovery)
        {
            InitCustomMargin(15);
            // Set through the property rather than the field so that OnPropertyChanged fires; the
            // field starts as null, so the check only short-circuits if the resource string is
            // also null.
            InstructionsText = AppStrings.AccountRecoveryStep2;
        }

        #endregion
    }
}
