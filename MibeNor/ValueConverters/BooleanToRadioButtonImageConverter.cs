/*
 * Picks the radio button image for a bound boolean: true loads the checked image file and false
 * the unchecked one, both named in Constants; the cast needs a bool, and converting back throws.
 */
using System;
using System.Globalization;
using MibeNor.Classes.Static;
using Xamarin.Forms;

namespace MibeNor.ValueConverters
{
    class BooleanToRadioButtonImageConverter : IValueConverter
    {
        /// <summary>
        /// One-way only; the checked or unchecked radio image.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ImageSource.FromFile((bool)value ? Constants.ImageRadioChecked : Constants.ImageRadioUnchecked);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
