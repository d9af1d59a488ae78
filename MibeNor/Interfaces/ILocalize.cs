using System.Globalization;

namespace MibeNor.Interfaces
{
    /// <summary>
    /// Interface to get the cuture info and to set the locale
    /// </summary>
    public interface ILocalize
    {
        /// <summary>
        /// Gets the current culture info.
        /// </summary>
        /// <returns>The current culture info.</returns>
        CultureInfo GetCurrentCultureInfo();

        /// <summary>
        /// Sets the locale.
        /// </summary>
        /// <param name="ci">Ci.</param>
        void SetLocale(CultureInfo ci);
    }
}
