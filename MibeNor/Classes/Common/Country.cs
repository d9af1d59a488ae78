/*
 * Reference data for one country: ISO alpha-2, alpha-3 and numeric codes, FIPS, E164 and phone
 * code, currency, languages, domain and name. Only GeoNameId is nullable, so it can be absent.
 */
namespace MibeNor.Classes.Common
{
    class Country
    {
        public int ID { get; set; }
        public string Currency { get; set; }
        public int E164 { get; set; }
        public string FIPS { get; set; }
        public int? GeoNameId { get; set; }
        public string Iso2 { get; set; }
        public string Iso3 { get; set; }
        public int IsoNumeric { get; set; }
        public string LanguageCodes { get; set; }
        public string Name { get; set; }
        public string PhoneCode { get; set; }
        public string TopLevelDomain { get; set; }
    }
}
