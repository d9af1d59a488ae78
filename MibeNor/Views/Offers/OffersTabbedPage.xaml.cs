/*
 * On the first appearance only, picks the starting tab from the logged-in user's flags: WomenPage
 * if WomenShoes is set, otherwise MenPage if MenShoes is set, otherwise KidsPage.
 */
using MibeNor.Classes.Static;
using MibeNor.Enums;
using MibeNor.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MibeNor.Views.Offers
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OffersTabbedPage : TabbedPage
	{
		#region Fields

		bool PageHasBeenLoaded;

		#endregion

		public OffersTabbedPage()
		{
			InitializeComponent();
		}
		#region Events

		protected override void OnAppearing()
		{
			base.OnAppearing();
            
			// OnAppearing runs every time the page appears; this flag stops later appearances from
			// resetting the tab the user has chosen.
			if (PageHasBeenLoaded)
				return;

			PageHasBeenLoaded = true;

			if (LogInManager.B2BUser.WomenShoes)
			{
				ViewModel.SelectedPage = WomenPage;
				return;
			}
            
			if (LogInManager.B2BUser.MenShoes)
			{
				ViewModel.SelectedPage = MenPage;
				return;
			}

			ViewModel.SelectedPage = KidsPage;
		}

		#endregion
	}
}
