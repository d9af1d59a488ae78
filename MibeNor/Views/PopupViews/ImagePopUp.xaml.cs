/*
 * Shows an image from a URL under a header caption in a popup, hides the loading indicator once
 * the image loads, and closes on a background tap or a load failure.
 */
using MibeNor.CustomViews;
using MibeNor.Extensions.Markup;
using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MibeNor.Views.PopupViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImagePopUp : PopupPage
    {
        public ImagePopUp(string url, string text)
        {
            InitializeComponent();

            Image.Source = url;

            LblHeader.Text = text;
        }

        /// <summary>
        /// Pops every open popup with animation, not just this one.
        /// </summary>
        private void Backround_Tapped(object sender, EventArgs e)
        {
            PopupNavigation.Instance.PopAllAsync(true);
        }

        private void Image_OnSuccess(object sender, FFImageLoading.Forms.CachedImageEvents.SuccessEventArgs e)
        {
            Indicator.IsVisible = false;
        }

        /// <summary>
        /// The indicator is hidden only on success, so a failed load closes the popups instead.
        /// </summary>
        private void Image_OnError(object sender, FFImageLoading.Forms.CachedImageEvents.ErrorEventArgs e)
        {

            PopupNavigation.Instance.PopAllAsync(true);
        }
    }
}
