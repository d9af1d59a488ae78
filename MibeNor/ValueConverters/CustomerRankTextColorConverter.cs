/*
 * Chooses label text colour for a customer rank background: white on dark colours, black
 * otherwise. Only the forward direction is supported.
 */
using System;
using System.Globalization;
using MibeNor.Extensions;
using Xamarin.Forms;

namespace MibeNor.ValueConverters
{
    class CustomerRankTextColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value must be a Color, or the cast throws.
            return ((Color)value).IsDarkColor() ? Color.White : Color.Black;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
