/*
 * Code-behind for the page whose layout is compiled from its XAML markup.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace MibeNor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoyaltyPage
    {
        public LoyaltyPage()
        {
            // Builds the XAML-defined elements, so named elements are null before this call.
            InitializeComponent();
        }
    }
}
