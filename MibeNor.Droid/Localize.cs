using System;
using System.Globalization;
using MibeNor.Classes.Common;
using MibeNor.Interfaces;
using ILocalize = MibeNor.Interfaces.ILocalize;

[assembly: Xamarin.Forms.Dependency(typeof(MibeNor.Droid.Localize))]

namespace MibeNor.Droid
{
    class Localize : ILocalize
    {
        public void SetLocale(CultureInfo ci)
        {
            // Sets both cultures, but only for the calling thread.
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
            Console.WriteLine("CurrentCulture set: " + ci.Name);
        }


        /// <summary>
        /// Converts the Android locale, for example "en_US", to "en-US". If .NET rejects it, the
        /// bare language code is tried, and then "en".
        /// </summary>
        public System.Globalization.CultureInfo GetCurrentCultureInfo()
        {
            string netLanguage = "en";

            var androidLocale = Java.Util.Locale.Default;
            netLanguage = AndroidToDotnetLanguage(androidLocale.ToString().Replace("_", "-"));
            System.Globalization.CultureInfo ci = null;
            try
            {
                ci = new System.Globalization.CultureInfo(netLanguage);
            }
            catch (CultureNotFoundException e1)
            {
                // Android locale not valid .NET culture (eg. "en-ES" : English in Spain)
                // fallback to first characters, in this case "en"
                try
                {
                    // PlatformCulture splits the identifier, so "en-ES" falls back to "en".
                    var fallback = ToDotnetFallbackLanguage(new PlatformCulture(netLanguage));
                    Console.WriteLine(netLanguage + " failed, trying " + fallback + " (" + e1.Message + ")");
                    ci = new System.Globalization.CultureInfo(fallback);
                }
                catch (CultureNotFoundException e2)
                {
                    // Android language not valid .NET culture, falling back to English
                    Console.WriteLine(netLanguage + " couldn't be set, using 'en' (" + e2.Message + ")");
                    ci = new System.Globalization.CultureInfo("en");
                }
            }
            return ci;
        }

        /// <summary>
        /// Maps Android codes that .NET spells differently or lacks; all other codes pass through
        /// unchanged.
        /// </summary>
        string AndroidToDotnetLanguage(string androidLanguage)
        {
            Console.WriteLine("Android Language:" + androidLanguage);
            var netLanguage = androidLanguage;
            //certain languages need to be converted to CultureInfo equivalent
            switch (androidLanguage)
            {
                case "ms-BN":   // "Malaysian (Brunei)" not supported .NET culture
                case "ms-MY":   // "Malaysian (Malaysia)" not supported .NET culture
                case "ms-SG":   // "Malaysian (Singapore)" not supported .NET culture
                    netLanguage = "ms"; // closest supported
                    break;
                case "in-ID":  // "Indonesian (Indonesia)" has different code in  .NET            
                    netLanguage = "id-ID"; // correct code for .NET
                    break;
                case "gsw-CH":  // "Schwiizertüütsch (Swiss German)" not supported .NET culture
                    netLanguage = "de-CH"; // closest supported
                    break;
            }
            Console.WriteLine(".NET Language/Locale:" + netLanguage);
            return netLanguage;
        }

        /// <summary>
        /// Returns the language part alone, except "gsw", which becomes "de-CH".
        /// </summary>
        string ToDotnetFallbackLanguage(PlatformCulture platCulture)
        {
            Console.WriteLine(".NET Fallback Language:" + platCulture.LanguageCode);
            var netLanguage = platCulture.LanguageCode; //use the first part of the identifier (two chars, usually);
            switch (platCulture.LanguageCode)
            {
                case "gsw":
                    netLanguage = "de-CH"; // equivalent to German (Switzerland) for this app
                    break;
            }
            Console.WriteLine(".NET Fallback Language/Locale:" + netLanguage + " (application-specific)");
            return netLanguage;
        }
    }
}
