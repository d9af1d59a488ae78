/*
 * Drives a three-step phone validation page built on CountriesViewModel, and fills in that base
 * class's country and phone selection. ShowNextStep shows the steps cumulatively, so earlier steps
 * stay visible as later ones appear. At step 3, the final instructions and button text depend on
 * whether Customer carries a B2BUser: with one, the page offers activation and log in; without
 * one, it offers registration. Every setter notifies through InvokeUiMethod only on a real change.
 */
using System.Linq;
using MibeNor.Classes.ApiClasses;
using MibeNor.Enums;
using MibeNor.Resources;

namespace MibeNor.ViewModels
{
    class PhoneValidationPageViewModel : CountriesViewModel
    {
        B2BCustomerClass _customer;
        public B2BCustomerClass Customer
        {
            get => _customer;
            set
            {
                // Customers are compared with Equals, so assigning a different object that
                // compares equal sends no notification.
                if (Equals(_customer, value)) return;
                _customer = value;
                InvokeUiMethod(Prop.Customer);
            }
        }

        string _activationCode;
        public string ActivationCode
        {
            get => _activationCode;
            set
            {
                if (string.Equals(_activationCode, value, System.StringComparison.Ordinal)) return;
                _activationCode = value;
                InvokeUiMethod(Prop.ActivationCode);
            }
        }

        string _b2BPassword;
        public string B2BPassword
        {
            get => _b2BPassword;
            set
            {
                if (string.Equals(_b2BPassword, value, System.StringComparison.Ordinal)) return;
                _b2BPassword = value;
                InvokeUiMethod(Prop.B2BPassword);
            }
        }

        bool _view1IsVisible;
        public bool View1IsVisible
        {
            get => _view1IsVisible;
            private set
            {
                if (_view1IsVisible == value) return;
                _view1IsVisible = value;
                InvokeUiMethod(Prop.View1IsVisible);
            }
        }

        bool _view2IsVisible;
        public bool View2IsVisible
        {
            get => _view2IsVisible;
            private set
            {
                if (_view2IsVisible == value) return;
                _view2IsVisible = value;
                InvokeUiMethod(Prop.View2IsVisible);
            }
        }

        bool _view3IsVisible;
        public bool View3IsVisible
        {
            get => _view3IsVisible;
            private set
            {
                if (_view3IsVisible == value) return;
                _view3IsVisible = value;
                InvokeUiMethod(Prop.View3IsVisible);
            }
        }

        /// <summary>
        /// This busy flag and the two below have public setters, and nothing in this class reads
        /// them.
        /// </summary>
        bool _isRetrievingCustomer;
        public bool IsRetrievingCustomer
        {
            get => _isRetrievingCustomer;
            set
            {
                if (_isRetrievingCustomer == value) return;
                _isRetrievingCustomer = value;
                InvokeUiMethod(Prop.IsRetrievingCustomer);
            }
        }

        bool _isValidatingCode;
        public bool IsValidatingCode
        {
            get => _isValidatingCode;
            set
            {
                if (_isValidatingCode == value) return;
                _isValidatingCode = value;
                InvokeUiMethod(Prop.IsValidatingCode);
            }
        }

        bool _isLoggingIn;
        public bool IsLoggingIn
        {
            get => _isLoggingIn;
            set
            {
                if (_isLoggingIn == value) return;
                _isLoggingIn = value;
                InvokeUiMethod(Prop.IsLoggingIn);
            }
        }

        string _secondStepInstuctions;
        public string SecondStepInstuctions
        {
            get => _secondStepInstuctions;
            set
            {
                if (string.Equals(_secondStepInstuctions, value, System.StringComparison.Ordinal)) return;
                _secondStepInstuctions = value;
                InvokeUiMethod(Prop.SecondStepInstuctions);
            }
        }

        string _finalStepInstuctions;
        public string FinalStepInstuctions
        {
            get => _finalStepInstuctions;
            private set
            {
                if (string.Equals(_finalStepInstuctions, value, System.StringComparison.Ordinal)) return;
                _finalStepInstuctions = value;
                InvokeUiMethod(Prop.FinalStepInstuctions);
            }
        }

        string _finalButtonText;
        public string FinalButtonText
        {
            get => _finalButtonText;
            private set
            {
                if (string.Equals(_finalButtonText, value, System.StringComparison.Ordinal)) return;
                _finalButtonText = value;
                InvokeUiMethod(Prop.FinalButtonText);
            }
        }

        public PhoneValidationPageViewModel() : base(AppStrings.PhoneValidation)
        {
            // Only step 1 starts visible. The two texts below match the activated-account branch
            // of step 3 until ShowNextStep chooses one.
            View1IsVisible = true;
            SecondStepInstuctions = AppStrings.PhoneValidationStep2New;
            FinalStepInstuctions = AppStrings.PhoneValidationStep3Activated;
            FinalButtonText = AppStrings.LogIn;
        }

        /// <summary>
        /// Countries.First throws if no country has the given Iso2 code, so countryIso must match
        /// one of the loaded countries. The phone code is passed in separately instead of being
        /// taken from the chosen country.
        /// </summary>
        public void InitPreselectedUserInfo(string b2bPass, string countryIso, string telPhone, string phoneCode)
        {
            B2BPassword = b2bPass;
            SelectedCountry = Countries.First(c => c.Iso2 == countryIso);
            SelectedPhoneCode = phoneCode;
            SelectedTelephone = telPhone;
        }

        /// <summary>
        /// A value other than Step1, Step2 or Step3 leaves the visibility unchanged.
        /// </summary>
        public void ShowNextStep(ValidationProcedure step)
        {
            switch (step)
            {
                case ValidationProcedure.Step1:
                    View1IsVisible = true;
                    View2IsVisible = false;
                    View3IsVisible = false;
                    break;

                case ValidationProcedure.Step2:
                    View1IsVisible = true;
                    View2IsVisible = true;
                    View3IsVisible = false;
                    break;

                case ValidationProcedure.Step3:
                    View1IsVisible = true;
                    View2IsVisible = true;
                    View3IsVisible = true;

                    // Because of the null-conditional access, a missing Customer is handled like a
                    // customer without a B2BUser and leads to the register texts.
                    if (Customer?.B2BUser != null)
                    {
                        FinalStepInstuctions = AppStrings.PhoneValidationStep3Activated;
                        FinalButtonText = AppStrings.LogIn;
                    }
                    else
                    {
                        FinalStepInstuctions = AppStrings.PhoneValidationStep3Register;
                        FinalButtonText = AppStrings.Register;
                    }
                    break;
            }
        }
    }
}
