using System;
using MibeNor.CustomViews;
using MibeNor.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MibeNor.Views.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfilePage : MyContentPage
    {
        public ProfilePage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, including the return from EditProfilePage, so the user
            // info shown here is reloaded after edits.
            ViewModel.RefreshUserInfo();
        }

        /// <summary>
        /// Declared async void because it is an event handler; it pushes the edit page onto this
        /// page's navigation stack.
        /// </summary>
        private async void Edit_OnClicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new EditProfilePage());
        }
    }
}
