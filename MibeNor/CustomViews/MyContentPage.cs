/*
 * Base page that applies the app background color and styles the navigation bar of the
 * application's main page. It exposes three flags, IsPageLoaded, IsNewPageLoading and
 * IsCurrentlyDisplayed, that raise property-change notifications only when their value actually
 * changes, so bindings can react to page state.
 */
using MibeNor.Classes.Static;
using Xamarin.Forms;

namespace MibeNor.CustomViews
{
   public class MyContentPage : ContentPage
    {
        private bool isPageLoaded;
        private bool isNewPageLoading;
        private bool isCurrentlyDisplayed;

        public bool IsPageLoaded
        {
            get { return isPageLoaded; }
            set
            {
                if (isPageLoaded == value)
                {
                    return;
                }
                isPageLoaded = value;
                OnPropertyChanged();
            }
        }

        public bool IsNewPageLoading
        {
            get
            {
                return isNewPageLoading;
            }
            set
            {
                if (isNewPageLoading == value)
                {
                    return;
                }
                isNewPageLoading = value;
                OnPropertyChanged();
            }
        }


        public bool IsCurrentlyDisplayed
        {
            get
            {
                return isCurrentlyDisplayed;
            }
            set
            {
                if (isCurrentlyDisplayed == value)
                {
                    return;
                }
                isCurrentlyDisplayed = value;
                OnPropertyChanged();
            }
        }

        protected MyContentPage()
        {
            BackgroundColor = Color.FromHex(Constants.SecondaryColor);

            // The main page is cast to NavigationPage; when no main page exists yet the bar
            // styling is skipped.
            var navigationPage = (NavigationPage)Application.Current.MainPage;
            if (navigationPage == null)
            {
                return;
            }
            // Colors are applied to the shared navigation bar, so each derived page built
            // afterwards sets them again.
            navigationPage.BarBackgroundColor = Color.FromHex(Constants.PrimaryColor);
            navigationPage.BarTextColor = Color.FromHex(Constants.SecondaryColor);
        }
    }
}
