/*
 * Gives true for a bound string with any non-whitespace character, so it can drive IsVisible;
 * null, empty, whitespace-only or non-string values (the as-cast gives null) give false.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MibeNor.ValueConverters
{
    class VisiblilityByStringConverter : IValueConverter
    {
        /// <summary>
        /// One-way only; visible when the text is not blank.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !string.IsNullOrWhiteSpace(value as string);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
