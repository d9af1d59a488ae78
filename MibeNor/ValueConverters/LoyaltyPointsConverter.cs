/*
 * Turns a points value into two-line label text: the value above the localized loyalty-points
 * caption.
 */
using System;
using System.Globalization;
using MibeNor.Resources;
using Xamarin.Forms;

namespace MibeNor.ValueConverters
{
    class LoyaltyPointsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value leaves the first line empty rather than throwing.
            return $"{value}\n{AppStrings.LoyaltyPoints}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
