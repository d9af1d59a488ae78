/*
 * Holds the tabbed offers page's currently selected tab as a NavigationPage, and titles the page
 * with the offers heading that LogInManager holds at construction.
 */
using Xamarin.Forms;
using MibeNor.Classes.Static;
using MibeNor.Enums;

namespace MibeNor.ViewModels
{
    class OffersTabbedPageViewModel : BaseViewModel
    {
        NavigationPage _selectedPage;
        public NavigationPage SelectedPage
        {
            get => _selectedPage;
            set
            {
                if (Equals(_selectedPage, value)) return;
                _selectedPage = value;
                InvokeUiMethod(Prop.SelectedPage);
            }
        }

        public OffersTabbedPageViewModel() : base(LogInManager.OffersApiHeader) { }
    }
}
