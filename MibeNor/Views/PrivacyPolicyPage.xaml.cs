/*
 * Code-behind for a page whose XAML is compiled at build time; construction only loads that
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MibeNor.Views
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class PrivacyPolicyPage : MibeNor.CustomViews.MyContentPage
    {
        public PrivacyPolicyPage ()
        {
            // Builds the controls declared in the XAML; without this call the page shows nothing.
            InitializeComponent ();
        }
    }
}
