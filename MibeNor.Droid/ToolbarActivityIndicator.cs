/*
 * Shows or hides a progress bar in the current Android activity, found by its resource id, for
 * shared code that reaches it through the dependency service.
 */
using Android.Views;
using Android.Widget;
using Plugin.CurrentActivity;
using MibeNor.Droid;
using MibeNor.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(ToolbarActivityIndicator))]

namespace MibeNor.Droid
{
    class ToolbarActivityIndicator : IToolbarActivityIndicator
    {
        public void ShowActivityIndicator(bool show)
        {
            var progressBar = CrossCurrentActivity.Current.Activity.FindViewById(Resource.Id.progressBar) as Android.Widget.ProgressBar;
            // If the current layout has no such bar, the call does nothing.
            if (progressBar == null)
            {
                return;
            }

            if (show)
            {
                progressBar.Visibility = ViewStates.Visible;
            }
            else
            {
                // Gone rather than Invisible, so the hidden bar takes up no space.
                progressBar.Visibility = ViewStates.Gone;
            }
        }
    }
}
