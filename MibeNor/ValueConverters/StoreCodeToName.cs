using System;
using System.Globalization;
using System.Linq;
using MibeNor.Classes.Static;
using MibeNor.Extensions;
using Xamarin.Forms;

namespace MibeNor.ValueConverters
{
    class StoreCodeToName : IValueConverter
    {
        /// <summary>
        /// One-way only; the name of the cached store with this code, else the code itself.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var store = LogInManager.AllStores?.FirstOrDefault(s => s.StoreCode365 == value as string);
            return store != null ? store.StoreName.ToMibenorStoreName() : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
