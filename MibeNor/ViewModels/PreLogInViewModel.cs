/*
 * Holds the pre-login page's single busy flag, IsTryingToLogin, which notifies the page through
 * InvokeUiMethod only when its value changes.
 */
using MibeNor.Resources;

namespace MibeNor.ViewModels
{
    class PreLogInViewModel : BaseViewModel
    {
        bool _isTryingToLogin;
        public bool IsTryingToLogin
        {
            get => _isTryingToLogin;
            set
            {
                if (_isTryingToLogin == value) return;
                _isTryingToLogin = value;
                InvokeUiMethod(Prop.IsTryingToLogin);
            }
        }

        public PreLogInViewModel() : base("") { }
    }
}
