namespace MibeNor.Classes.Common
{
    /// <summary>
    /// A platform culture identifier such as "en-ES", split into its parts.
    /// </summary>
    public class PlatformCulture
    {
        public string LanguageCode { get; }

        public PlatformCulture(string platformCultureString)
        {
            LanguageCode = platformCultureString.Split('-')[0];
        }
    }
}
