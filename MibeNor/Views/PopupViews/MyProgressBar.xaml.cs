/*
 * Popup page whose indicator label is shown or hidden when built; a second constructor also sets
 * that label's text.
 */
using MibeNor.Extensions.Markup;
using MibeNor.Resources;
using MibeNor.CustomViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;

namespace MibeNor.Views.PopupViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyProgressBar : PopupPage
    {
        public MyProgressBar(bool showLabel)
        {
            InitializeComponent();
            LblIndicator.IsVisible = showLabel;
        }

        /// <summary>
        /// Chaining through this(showLabel) creates LblIndicator before its Text is assigned.
        /// </summary>
        public MyProgressBar(bool showLabel, string indicator) : this(showLabel)
        {
            LblIndicator.Text = indicator;
        }
    }
}
