/*
 * Backs the profile editor. The constructor copies gender, birth date, email, shoe interests and
 * opt-in flags from LogInManager's Customer and B2BUser into both the editable properties and
 * private Original fields. AreThereNewValues compares the two sets to tell whether anything was
 * edited. Birth dates are bounded to between 100 and 14 years before the moment of construction.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using PropertyChanged;
using MibeNor.Classes.Common;
using MibeNor.Classes.Static;
using MibeNor.Resources;

namespace MibeNor.ViewModels
{
    internal class EditProfilePageViewModel : BaseViewModel
    {
        public ObservableCollection<GenderClass> GenderList { get; set; }
        public GenderClass                        SelectedGender { get; set; }
        public DateTime                           SelectedBdate  { get; set; }
        public string                             SelectedEmail  { get; set; }

        public bool InterestedForMenShoes     { get; set; }
        public bool InterestedForWomenShoes   { get; set; }
        public bool InterestedForKidsShoes    { get; set; }
        public bool AcceptedOptInEmail        { get; set; }
        public bool AcceptedOptInSms          { get; set; }
        public DateTime MaximumDate { get; private set; }
        public DateTime MinimumDate { get; private set; }

        /// <summary>
        /// Snapshot taken once in the constructor and never updated, so these fields stay the
        /// baseline for AreThereNewValues.
        /// </summary>
        GenderClass OriginalGender;
        DateTime    OriginalBdate;
        string      OriginalEmail;
        bool        OriginalInterestedForMenShoes;
        bool        OriginalInterestedForWomenShoes;
        bool        OriginalInterestedForKidsShoes;
        bool        OriginalAcceptedOptInEmail;
        bool        OriginalAcceptedOptInSms;

        public EditProfilePageViewModel() : base(AppStrings.EditProfile)
        {
            GenderList = new ObservableCollection<GenderClass>(GenderClass.GetGenderList());

            // Both bounds keep DateTime.Now's time of day rather than midnight.
            MaximumDate = DateTime.Now.AddYears(-14);
            MinimumDate = DateTime.Now.AddYears(-100);

            if (string.IsNullOrWhiteSpace(LogInManager.Customer.Gender))
            {
                // An empty or blank gender falls back to the first entry of the gender list.
                OriginalGender = SelectedGender = GenderList[0];
            }
            else
            {
                // First throws if no GenderName equals the stored gender exactly.
                OriginalGender = SelectedGender = GenderList.First(c => c.GenderName == LogInManager.Customer.Gender);
            }

            if (string.IsNullOrWhiteSpace(LogInManager.Customer.DateOfBirthApiValue))
            {
                // A missing birth date becomes one day after MaximumDate, just outside the allowed
                // range.
                OriginalBdate = SelectedBdate = MaximumDate.AddDays(1);
            }
            else
            {
                // Convert.ToDateTime parses the API string with the current culture.
                OriginalBdate = SelectedBdate = Convert.ToDateTime(LogInManager.Customer.DateOfBirthApiValue);
            }

            OriginalEmail = SelectedEmail = LogInManager.Customer.Email;

            OriginalInterestedForMenShoes = InterestedForMenShoes = LogInManager.B2BUser.MenShoes;
            OriginalInterestedForWomenShoes = InterestedForWomenShoes = LogInManager.B2BUser.WomenShoes;
            OriginalInterestedForKidsShoes = InterestedForKidsShoes = LogInManager.B2BUser.KidsShoes;

            OriginalAcceptedOptInEmail = AcceptedOptInEmail = LogInManager.Customer.OptInEmail;
            OriginalAcceptedOptInSms = AcceptedOptInSms = LogInManager.Customer.OptInSms;
        }

        /// <summary>
        /// Any one of the eight values differing from its snapshot makes the result true; the email
        /// comparison is ordinal, so a change of letter case alone counts as an edit.
        /// </summary>
        public bool AreThereNewValues() =>
            OriginalGender != SelectedGender ||
            OriginalBdate != SelectedBdate ||
            OriginalEmail != SelectedEmail ||
            OriginalInterestedForMenShoes != InterestedForMenShoes ||
            OriginalInterestedForWomenShoes != InterestedForWomenShoes ||
            OriginalInterestedForKidsShoes != InterestedForKidsShoes ||
            OriginalAcceptedOptInEmail != AcceptedOptInEmail ||
            OriginalAcceptedOptInSms != AcceptedOptInSms;
    }
}
