/*
 * Supplies the main page's margins, the customer's name and the offers heading. The constructor
 * sets these values once, using DeviceHelper widths and the signed-in customer in LogInManager.
 * Each setter notifies the page through InvokeUiMethod only when the value actually changes.
 */
using Xamarin.Forms;
using MibeNor.Classes.Static;
using MibeNor.Enums;

namespace MibeNor.ViewModels
{
    class MainPageViewModel : BaseViewModel
    {
        Thickness _labelMargin;
        public Thickness LabelMargin
        {
            get => _labelMargin;
            private set
            {
                // Thickness values are compared side by side, so assigning a margin equal to the
                // current one sends no notification.
                if (_labelMargin == value) return;
                _labelMargin = value;
                InvokeUiMethod(Prop.LabelMargin);
            }
        }

        Thickness _privacyPolicyMargin;
        public Thickness PrivacyPolicyMargin
        {
            get => _privacyPolicyMargin;
            private set
            {
                if (_privacyPolicyMargin == value) return;
                _privacyPolicyMargin = value;
                InvokeUiMethod(Prop.PrivacyPolicyMargin);
            }
        }

        Thickness _logoutMargin;
        public Thickness LogoutMargin
        {
            get => _logoutMargin;
            private set
            {
                if (_logoutMargin == value) return;
                _logoutMargin = value;
                InvokeUiMethod(Prop.LogoutMargin);
            }
        }

        string _offersTitle;
        public string OffersTitle
        {
            get => _offersTitle;
            // Unlike the other properties here, this setter is public, so the heading can be
            // replaced from outside after construction.
            set
            {
                if (string.Equals(_offersTitle, value, System.StringComparison.Ordinal)) return;
                _offersTitle = value;
                InvokeUiMethod(Prop.OffersTitle);
            }
        }

        string _userName;
        public string UserName
        {
            get => _userName;
            private set
            {
                if (string.Equals(_userName, value, System.StringComparison.Ordinal)) return;
                _userName = value;
                InvokeUiMethod(Prop.UserName);
            }
        }

        public MainPageViewModel() : base("")
        {
            // The horizontal margins are eight percent of the view width.
            LabelMargin = new Thickness(DeviceHelper.ViewWidthTo8Percent, 30);
            // Uses the same side margins as the label, with no top margin and 15 at the bottom.
            PrivacyPolicyMargin = new Thickness(DeviceHelper.ViewWidthTo8Percent, 0, DeviceHelper.ViewWidthTo8Percent, 15);
            // The first and last names go on separate lines of one label text.
            UserName = LogInManager.Customer.FirstName + "\n" + LogInManager.Customer.LastName;
            OffersTitle = LogInManager.OffersApiHeader;
        }
    }
}
