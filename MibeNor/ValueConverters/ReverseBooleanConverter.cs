using System;
using System.Globalization;
using Xamarin.Forms;

namespace MibeNor.ValueConverters
{
    class ReverseBooleanConverter : IValueConverter
    {
        /// <summary>
        /// One-way only; hides a button while its activity indicator shows.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
