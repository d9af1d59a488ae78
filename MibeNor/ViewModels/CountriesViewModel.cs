/*
 * Base for pages that pick a country and a phone code, and that also hold telephone and credential
 * fields. The country list gets a placeholder entry at index 0. Each change of SelectedCountry
 * rebuilds PhoneCodes from the country's comma-separated codes, then selects the first code after
 * a short delay.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using PropertyChanged;
using MibeNor.Classes.Common;
using MibeNor.Classes.Static;
using MibeNor.Resources;
using Xamarin.Forms;

namespace MibeNor.ViewModels
{
    internal abstract class CountriesViewModel : BaseViewModel
    {
        public ObservableCollection<Country> Countries { get; set; }
        public ObservableCollection<string>  PhoneCodes { get; set; }
        public Country SelectedCountry
        {
            get => selectedCountry;
            set
            {
                // Reassigning the same country skips the rebuild, which would otherwise reset
                // SelectedPhoneCode.
                if (Equals(SelectedCountry, value)) return;

                selectedCountry = value;

                UpdatePhoneCodes();
            }
        }
        public string SelectedPhoneCode { get; set; }
        public string SelectedTelephone { get; set; }
        public string UserName          { get; set; }
        public string Password          { get; set; }

        private Country selectedCountry { get; set; }

        public CountriesViewModel(string pageTitle) : base(pageTitle)
        {
            Countries = new ObservableCollection<Country>(CountriesHelper.GetAllCountries());

            Countries.Insert(0,
                new Country
                {
                    Name      = AppStrings.SelectCountry,
                    PhoneCode = "-----"
                });

            // If no country has Iso2 "CY", FirstOrDefault yields null, which equals the unset
            // field, so the setter returns early and PhoneCodes stays null.
            SelectedCountry = Countries.FirstOrDefault(c => c.Iso2 == "CY");
        }

        private void UpdatePhoneCodes()
        {
            SelectedPhoneCode = null;
            PhoneCodes        = new ObservableCollection<string>();

            if (string.IsNullOrEmpty(selectedCountry.PhoneCode))
            {
                PhoneCodes.Add("-----");
            }
            else
            {
                // A value such as "1, 1-684" yields the entries "1" and "1-684" after trimming.
                var split = selectedCountry.PhoneCode.Split(',');

                foreach (var code in split)
                {
                    PhoneCodes.Add(code.Trim());
                }
            }

            // Runs once, 50 ms later, because the callback returns false; until then
            // SelectedPhoneCode stays null.
            Device.StartTimer(TimeSpan.FromMilliseconds(50),
                () =>
                {
                    SelectedPhoneCode = PhoneCodes.ElementAt(0);
                    return false;
                });
        }
    }
}
