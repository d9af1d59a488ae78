/*
 * Feeds the profile page from the static LogInManager state, taking Customer and the opt-in flags
 * from its Customer and the shoe interests from its B2BUser. The values are copied at construction
 * and again each time RefreshUserInfo runs.
 */
using MibeNor.Classes.ApiClasses;
using MibeNor.Classes.Static;
using Xamarin.Forms;

namespace MibeNor.ViewModels
{
    class ProfilePageViewModel : BaseViewModel
    {
        public Customer Customer { get; set; }
        public bool InterestedForMenShoes { get; set; }
        public bool InterestedForWomenShoes { get; set; }
        public bool InterestedForKidsShoes { get; set; }
        public bool AcceptedOptInEmail { get; set; }
        public bool AcceptedOptInSms { get; set; }

        /// <summary>
        /// LogInManager.Customer must already be set, since its FullName becomes the title passed
        /// to the base class.
        /// </summary>
        public ProfilePageViewModel() : base(LogInManager.Customer.FullName)
        {
            RefreshUserInfo();
        }

        /// <summary>
        /// The bool flags are copies, so they change only when this method runs again.
        /// </summary>
        public void RefreshUserInfo()
        {
            this.Customer = LogInManager.Customer;
            InterestedForMenShoes = LogInManager.B2BUser.MenShoes;
            InterestedForWomenShoes = LogInManager.B2BUser.WomenShoes;
            InterestedForKidsShoes =  LogInManager.B2BUser.KidsShoes;
            this.AcceptedOptInEmail =  LogInManager.Customer.OptInEmail;
            this.AcceptedOptInSms =  LogInManager.Customer.OptInSms;
        }
    }
}
