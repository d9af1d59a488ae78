/*
 * Shows a confirmation popup whose button closes it and then raises OnDisappearing to notify
 * subscribers.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MibeNor.Views.PopupViews
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ConfirmAccountRecoveryPopup : PopupPage
	{
		public event EventHandler OnDisappearing;

		public ConfirmAccountRecoveryPopup()
		{
			InitializeComponent();
		}

		private async void Button_OnClicked(object sender, EventArgs e)
		{
			// The popup is removed first, so handlers run after it has left the popup stack.
			await PopupNavigation.Instance.PopAsync();
			if (this.OnDisappearing != null)
			{
				// The event arguments are passed as null, so handlers must not read them.
				this.OnDisappearing(this, null);
			}
		}
	}
}
