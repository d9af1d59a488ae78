/*
 * Formats a birth date as text, but shows the localized date-of-birth prompt while the date still
 * equals the sign-up form's default.
 */
using System;
using System.Globalization;
using MibeNor.Classes.Static;
using MibeNor.Resources;
using Xamarin.Forms;

namespace MibeNor.ValueConverters
{
    class DateToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DateTime date = (DateTime)value;
            // This is the same day SignUpPageViewModel assigns to Bdate by default, so an
            // unchanged date displays the prompt; only the calendar day is compared.
            if (date.Date == DateTime.Now.AddYears(-14).AddDays(1).Date)
            {
                return AppStrings.DateOfBirth;
            }
            return date.ToString(Constants.DATE_FORMAT);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
