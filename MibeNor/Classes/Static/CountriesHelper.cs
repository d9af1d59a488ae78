/*
 * Builds a fixed in-memory table of 240 country records and serves it through two static lookups.
 * The static constructor fills a local list one entry at a time, then publishes it once through
 * the getter-only Countries property, so the whole table exists before either public method first
 * runs and is never rebuilt. GetAllCountries hands out that same sequence, and GetCountry scans it
 * for the first record whose ID matches. Nothing in the class changes the list after construction,
 * so both methods always see the same records in insertion order.
 */
using MibeNor.Classes.Common;
using System.Collections.Generic;
using System.Linq;

namespace MibeNor.Classes.Static
{
  /// <summary>
  /// Declared static, so it cannot be instantiated or subclassed and every member belongs to the
  /// type itself. With no access modifier a top-level class is internal, so only code in the same
  /// assembly can reach these lookups.
  /// </summary>
  static class CountriesHelper
  {
    /// <summary>
    /// Getter-only auto-property, so it can be assigned only inside the static constructor, which
    /// fixes the table once built. It is typed as IEnumerable&lt;Country&gt;, so callers see a
    /// plain sequence without Add or indexing, although the object behind it is the List filled
    /// below.
    /// </summary>
    private static IEnumerable<Country> Countries { get; }

    /// <summary>
    /// The runtime runs a static constructor once, before the first access to any static member.
    /// The first call to GetAllCountries or GetCountry therefore pays for creating all 240 Country
    /// objects, and later calls reuse them. If any initializer here threw, the type would fail to
    /// initialize and every later use of the class would throw TypeInitializationException.
    /// </summary>
    static CountriesHelper()
    {
      // Filled in place and assigned to Countries only at the end, so no caller can observe a
      // half-built table. The list starts with default capacity and grows as the 240 Add calls
      // run.
      List<Country> countries = new List<Country>();

      // Every entry sets the same twelve properties. IsoNumeric is stored as a number, so
      // Afghanistan's 4 carries no leading zeros and a three-digit display must pad it to 004.
      // E164 is the numeric calling prefix and PhoneCode its text form. LanguageCodes is one
      // comma-separated string with no spaces, here four codes.
      countries.Add(new Country
      {
        ID = 1,
        Name = "Afghanistan",
        Iso2 = "AF",
        Iso3 = "AFG",
        TopLevelDomain = "af",
        FIPS = "AF",
        IsoNumeric = 4,
        GeoNameId = 1149361,
        E164 = 93,
        PhoneCode = "93",
        Currency = "Afghani",
        LanguageCodes = "fa-AF,ps,uz-AF,tk"
      });
      // IDs follow insertion order: 1 for the first record, 2 here, rising by one per entry up to
      // 240. An ID therefore equals the list position plus one, but GetCountry does not rely on
      // this and scans instead.
      countries.Add(new Country
      {
        ID = 2,
        Name = "Albania",
        Iso2 = "AL",
        Iso3 = "ALB",
        TopLevelDomain = "al",
        FIPS = "AL",
        IsoNumeric = 8,
        GeoNameId = 783754,
        E164 = 355,
        PhoneCode = "355",
        Currency = "Lek",
        LanguageCodes = "sq,el"
      });
      // The FIPS and Iso2 properties often hold different codes, and a code in one may name
      // another record in the other. Algeria's FIPS "AG" is the Iso2 of Antigua and Barbuda (ID
      // 9), so a two-letter code must be matched against the intended property.
      countries.Add(new Country
      {
        ID = 3,
        Name = "Algeria",
        Iso2 = "DZ",
        Iso3 = "DZA",
        TopLevelDomain = "dz",
        FIPS = "AG",
        IsoNumeric = 12,
        GeoNameId = 2589581,
        E164 = 213,
        PhoneCode = "213",
        Currency = "Dinar",
        LanguageCodes = "ar-DZ"
      });
      // E164 holds only the shared prefix 1, while PhoneCode "1-684" appends an area code after a
      // hyphen. That text cannot be parsed as one integer; splitting on '-' gives 1 and 684. Its
      // FIPS "AQ" is Antarctica's Iso2 (ID 8).
      countries.Add(new Country
      {
        ID = 4,
        Name = "American Samoa",
        Iso2 = "AS",
        Iso3 = "ASM",
        TopLevelDomain = "as",
        FIPS = "AQ",
        IsoNumeric = 16,
        GeoNameId = 5880801,
        E164 = 1,
        PhoneCode = "1-684",
        Currency = "Dollar",
        LanguageCodes = "en-AS,sm,to"
      });
      // FIPS "AN" equals the Iso2 of Netherlands Antilles (ID 149), another case where reading the
      // wrong code property lands on a different record.
      countries.Add(new Country
      {
        ID = 5,
        Name = "Andorra",
        Iso2 = "AD",
        Iso3 = "AND",
        TopLevelDomain = "ad",
        FIPS = "AN",
        IsoNumeric = 20,
        GeoNameId = 3041565,
        E164 = 376,
        PhoneCode = "376",
        Currency = "Euro",
        LanguageCodes = "ca"
      });
      // Here FIPS and Iso2 are both "AO"; such agreement is common but not a rule, as the Algeria
      // record shows.
      countries.Add(new Country
      {
        ID = 6,
        Name = "Angola",
        Iso2 = "AO",
        Iso3 = "AGO",
        TopLevelDomain = "ao",
        FIPS = "AO",
        IsoNumeric = 24,
        GeoNameId = 3351879,
        E164 = 244,
        PhoneCode = "244",
        Currency = "Kwanza",
        LanguageCodes = "pt-AO"
      });
      // IsoNumeric 660 sits between neighbours holding 20 and 10, so the list is not ordered by
      // IsoNumeric and any search on that field must scan every record.
      countries.Add(new Country
      {
        ID = 7,
        Name = "Anguilla",
        Iso2 = "AI",
        Iso3 = "AIA",
        TopLevelDomain = "ai",
        FIPS = "AV",
        IsoNumeric = 660,
        GeoNameId = 3573511,
        E164 = 1,
        PhoneCode = "1-264",
        Currency = "Dollar",
        LanguageCodes = "en-AI"
      });
      // Currency and LanguageCodes are empty strings here, not null. Splitting "" on ',' yields
      // one empty element rather than none, so code that counts or lists languages has to drop
      // empty parts to get zero for this record.
      countries.Add(new Country
      {
        ID = 8,
        Name = "Antarctica",
        Iso2 = "AQ",
        Iso3 = "ATA",
        TopLevelDomain = "aq",
        FIPS = "AY",
        IsoNumeric = 10,
        GeoNameId = 6697173,
        E164 = 672,
        PhoneCode = "672",
        Currency = "",
        LanguageCodes = ""
      });
      // PhoneCode "1-268" carries E164 1, a prefix shared by many records, so E164 alone cannot
      // pick out one country. The FIPS "AC" again differs from the Iso2 "AG".
      countries.Add(new Country
      {
        ID = 9,
        Name = "Antigua and Barbuda",
        Iso2 = "AG",
        Iso3 = "ATG",
        TopLevelDomain = "ag",
        FIPS = "AC",
        IsoNumeric = 28,
        GeoNameId = 3576396,
        E164 = 1,
        PhoneCode = "1-268",
        Currency = "Dollar",
        LanguageCodes = "en-AG"
      });
      // Six language codes. The first carries a region suffix ("es-AR") and the rest are bare
      // codes, a mix used throughout the table, so a parser must accept both the two-part and the
      // bare form.
      countries.Add(new Country
      {
        ID = 10,
        Name = "Argentina",
        Iso2 = "AR",
        Iso3 = "ARG",
        TopLevelDomain = "ar",
        FIPS = "AR",
        IsoNumeric = 32,
        GeoNameId = 3865483,
        E164 = 54,
        PhoneCode = "54",
        Currency = "Peso",
        LanguageCodes = "es-AR,en,it,de,fr,gn"
      });
      // GeoNameId values differ in digit count: 174982 has six digits while most records have
      // seven, so the field is not fixed-width and must not be parsed or padded as if it were.
      countries.Add(new Country
      {
        ID = 11,
        Name = "Armenia",
        Iso2 = "AM",
        Iso3 = "ARM",
        TopLevelDomain = "am",
        FIPS = "AM",
        IsoNumeric = 51,
        GeoNameId = 174982,
        E164 = 374,
        PhoneCode = "374",
        Currency = "Dram",
        LanguageCodes = "hy"
      });
      // Currency holds a bare name, not a code. "Guilder" also appears for Curacao, Netherlands
      // Antilles and Sint Maarten, so grouping or matching on Currency merges records that share a
      // name. The FIPS here is "AA".
      countries.Add(new Country
      {
        ID = 12,
        Name = "Aruba",
        Iso2 = "AW",
        Iso3 = "ABW",
        TopLevelDomain = "aw",
        FIPS = "AA",
        IsoNumeric = 533,
        GeoNameId = 3577279,
        E164 = 297,
        PhoneCode = "297",
        Currency = "Guilder",
        LanguageCodes = "nl-AW,es,en"
      });
      // E164 61 and PhoneCode "61" are repeated for Christmas Island (ID 45) and Cocos Islands (ID
      // 46), so a first-match search on either field returns this record. Its FIPS "AS" equals
      // American Samoa's Iso2.
      countries.Add(new Country
      {
        ID = 13,
        Name = "Australia",
        Iso2 = "AU",
        Iso3 = "AUS",
        TopLevelDomain = "au",
        FIPS = "AS",
        IsoNumeric = 36,
        GeoNameId = 2077456,
        E164 = 61,
        PhoneCode = "61",
        Currency = "Dollar",
        LanguageCodes = "en-AU"
      });
      // FIPS "AU" equals the Iso2 of Australia, the record just before, so swapping the two code
      // properties would map Austria to Australia.
      countries.Add(new Country
      {
        ID = 14,
        Name = "Austria",
        Iso2 = "AT",
        Iso3 = "AUT",
        TopLevelDomain = "at",
        FIPS = "AU",
        IsoNumeric = 40,
        GeoNameId = 2782113,
        E164 = 43,
        PhoneCode = "43",
        Currency = "Euro",
        LanguageCodes = "de-AT,hr,hu,sl"
      });
      // One language code can occur under several countries: "hy" appears here and also for
      // Armenia, Georgia, Iraq, Lebanon and Syria. A reverse lookup by language therefore returns
      // many records.
      countries.Add(new Country
      {
        ID = 15,
        Name = "Azerbaijan",
        Iso2 = "AZ",
        Iso3 = "AZE",
        TopLevelDomain = "az",
        FIPS = "AJ",
        IsoNumeric = 31,
        GeoNameId = 587116,
        E164 = 994,
        PhoneCode = "994",
        Currency = "Manat",
        LanguageCodes = "az,ru,hy"
      });
      // FIPS "BF" is Burkina Faso's Iso2 (ID 34). PhoneCode "1-242" follows the prefix-hyphen-area
      // form with E164 1.
      countries.Add(new Country
      {
        ID = 16,
        Name = "Bahamas",
        Iso2 = "BS",
        Iso3 = "BHS",
        TopLevelDomain = "bs",
        FIPS = "BF",
        IsoNumeric = 44,
        GeoNameId = 3572887,
        E164 = 1,
        PhoneCode = "1-242",
        Currency = "Dollar",
        LanguageCodes = "en-BS"
      });
      // The overlap runs both ways: Bahrain's FIPS "BA" is the Iso2 of Bosnia and Herzegovina (ID
      // 27), and Bahrain's own Iso2 "BH" is the FIPS of Belize (ID 22).
      countries.Add(new Country
      {
        ID = 17,
        Name = "Bahrain",
        Iso2 = "BH",
        Iso3 = "BHR",
        TopLevelDomain = "bh",
        FIPS = "BA",
        IsoNumeric = 48,
        GeoNameId = 290291,
        E164 = 973,
        PhoneCode = "973",
        Currency = "Dinar",
        LanguageCodes = "ar-BH,en,fa,ur"
      });
      // FIPS "BG" is Bulgaria's Iso2 (ID 33), and Iso2 "BD" is Bermuda's FIPS (ID 24).
      countries.Add(new Country
      {
        ID = 18,
        Name = "Bangladesh",
        Iso2 = "BD",
        Iso3 = "BGD",
        TopLevelDomain = "bd",
        FIPS = "BG",
        IsoNumeric = 50,
        GeoNameId = 1210997,
        E164 = 880,
        PhoneCode = "880",
        Currency = "Taka",
        LanguageCodes = "bn-BD,en"
      });
      // Splitting "1-246" on '-' gives prefix 1, which matches E164, and area code 246. Comparing
      // the whole PhoneCode with E164 would fail for every hyphenated entry.
      countries.Add(new Country
      {
        ID = 19,
        Name = "Barbados",
        Iso2 = "BB",
        Iso3 = "BRB",
        TopLevelDomain = "bb",
        FIPS = "BB",
        IsoNumeric = 52,
        GeoNameId = 3374084,
        E164 = 1,
        PhoneCode = "1-246",
        Currency = "Dollar",
        LanguageCodes = "en-BB"
      });
      // FIPS "BO" is Bolivia's Iso2 (ID 26), and Iso2 "BY" is Burundi's FIPS (ID 35).
      countries.Add(new Country
      {
        ID = 20,
        Name = "Belarus",
        Iso2 = "BY",
        Iso3 = "BLR",
        TopLevelDomain = "by",
        FIPS = "BO",
        IsoNumeric = 112,
        GeoNameId = 630336,
        E164 = 375,
        PhoneCode = "375",
        Currency = "Ruble",
        LanguageCodes = "be,ru"
      });
      // All three languages carry the suffix "-BE"; stripping everything from the hyphen on leaves
      // nl, fr and de.
      countries.Add(new Country
      {
        ID = 21,
        Name = "Belgium",
        Iso2 = "BE",
        Iso3 = "BEL",
        TopLevelDomain = "be",
        FIPS = "BE",
        IsoNumeric = 56,
        GeoNameId = 2802361,
        E164 = 32,
        PhoneCode = "32",
        Currency = "Euro",
        LanguageCodes = "nl-BE,fr-BE,de-BE"
      });
      // FIPS "BH" is Bahrain's Iso2 (ID 17).
      countries.Add(new Country
      {
        ID = 22,
        Name = "Belize",
        Iso2 = "BZ",
        Iso3 = "BLZ",
        TopLevelDomain = "bz",
        FIPS = "BH",
        IsoNumeric = 84,
        GeoNameId = 3582678,
        E164 = 501,
        PhoneCode = "501",
        Currency = "Dollar",
        LanguageCodes = "en-BZ,es"
      });
      // FIPS "BN" is Brunei's Iso2 (ID 32).
      countries.Add(new Country
      {
        ID = 23,
        Name = "Benin",
        Iso2 = "BJ",
        Iso3 = "BEN",
        TopLevelDomain = "bj",
        FIPS = "BN",
        IsoNumeric = 204,
        GeoNameId = 2395170,
        E164 = 229,
        PhoneCode = "229",
        Currency = "Franc",
        LanguageCodes = "fr-BJ"
      });
      // Iso2 "BM" is Myanmar's FIPS (ID 144), so "BM" finds Bermuda by Iso2 but Myanmar by FIPS.
      countries.Add(new Country
      {
        ID = 24,
        Name = "Bermuda",
        Iso2 = "BM",
        Iso3 = "BMU",
        TopLevelDomain = "bm",
        FIPS = "BD",
        IsoNumeric = 60,
        GeoNameId = 3573345,
        E164 = 1,
        PhoneCode = "1-441",
        Currency = "Dollar",
        LanguageCodes = "en-BM,pt"
      });
      // The single language code "dz" has the same letters as Algeria's Iso2 "DZ", only in lower
      // case. Values from different properties must never be compared with each other, least of
      // all case-insensitively.
      countries.Add(new Country
      {
        ID = 25,
        Name = "Bhutan",
        Iso2 = "BT",
        Iso3 = "BTN",
        TopLevelDomain = "bt",
        FIPS = "BT",
        IsoNumeric = 64,
        GeoNameId = 1252634,
        E164 = 975,
        PhoneCode = "975",
        Currency = "Ngultrum",
        LanguageCodes = "dz"
      });
      // FIPS "BL" is the Iso2 of Saint Barthelemy (ID 178).
      countries.Add(new Country
      {
        ID = 26,
        Name = "Bolivia",
        Iso2 = "BO",
        Iso3 = "BOL",
        TopLevelDomain = "bo",
        FIPS = "BL",
        IsoNumeric = 68,
        GeoNameId = 3923057,
        E164 = 591,
        PhoneCode = "591",
        Currency = "Boliviano",
        LanguageCodes = "es-BO,qu,ay"
      });
      // FIPS "BK". LanguageCodes mixes the bare "bs" with the region forms "hr-BA" and "sr-BA".
      countries.Add(new Country
      {
        ID = 27,
        Name = "Bosnia and Herzegovina",
        Iso2 = "BA",
        Iso3 = "BIH",
        TopLevelDomain = "ba",
        FIPS = "BK",
        IsoNumeric = 70,
        GeoNameId = 3277605,
        E164 = 387,
        PhoneCode = "387",
        Currency = "Marka",
        LanguageCodes = "bs,hr-BA,sr-BA"
      });
      // FIPS "BC" differs from Iso2 "BW" in both letters, so neither code can be derived from the
      // other.
      countries.Add(new Country
      {
        ID = 28,
        Name = "Botswana",
        Iso2 = "BW",
        Iso3 = "BWA",
        TopLevelDomain = "bw",
        FIPS = "BC",
        IsoNumeric = 72,
        GeoNameId = 933860,
        E164 = 267,
        PhoneCode = "267",
        Currency = "Pula",
        LanguageCodes = "en-BW,tn-BW"
      });
      countries.Add(new Country
      {
        ID = 29,
        Name = "Brazil",
        Iso2 = "BR",
        Iso3 = "BRA",
        TopLevelDomain = "br",
        FIPS = "BR",
        IsoNumeric = 76,
        GeoNameId = 3469034,
        E164 = 55,
        PhoneCode = "55",
        Currency = "Real",
        LanguageCodes = "pt-BR,es,en,fr"
      });
      // FIPS and Iso2 are both "IO". E164 246 is the same number as the Barbados area code inside
      // "1-246", which is another reason PhoneCode must be split before it is compared with E164
      // values.
      countries.Add(new Country
      {
        ID = 30,
        Name = "British Indian Ocean Territory",
        Iso2 = "IO",
        Iso3 = "IOT",
        TopLevelDomain = "io",
        FIPS = "IO",
        IsoNumeric = 86,
        GeoNameId = 1282588,
        E164 = 246,
        PhoneCode = "246",
        Currency = "Dollar",
        LanguageCodes = "en-IO"
      });
      // FIPS "VI" is the Iso2 of U.S. Virgin Islands (ID 224), a pair where reading the wrong
      // property gives a different territory.
      countries.Add(new Country
      {
        ID = 31,
        Name = "British Virgin Islands",
        Iso2 = "VG",
        Iso3 = "VGB",
        TopLevelDomain = "vg",
        FIPS = "VI",
        IsoNumeric = 92,
        GeoNameId = 3577718,
        E164 = 1,
        PhoneCode = "1-284",
        Currency = "Dollar",
        LanguageCodes = "en-VG"
      });
      // FIPS "BX". Currency "Dollar" is one of the most repeated names in the table, so it says
      // nothing on its own about which dollar is meant.
      countries.Add(new Country
      {
        ID = 32,
        Name = "Brunei",
        Iso2 = "BN",
        Iso3 = "BRN",
        TopLevelDomain = "bn",
        FIPS = "BX",
        IsoNumeric = 96,
        GeoNameId = 1820814,
        E164 = 673,
        PhoneCode = "673",
        Currency = "Dollar",
        LanguageCodes = "ms-BN,en-BN"
      });
      // FIPS "BU". LanguageCodes pairs the bare "bg" with the region form "tr-BG".
      countries.Add(new Country
      {
        ID = 33,
        Name = "Bulgaria",
        Iso2 = "BG",
        Iso3 = "BGR",
        TopLevelDomain = "bg",
        FIPS = "BU",
        IsoNumeric = 100,
        GeoNameId = 732800,
        E164 = 359,
        PhoneCode = "359",
        Currency = "Lev",
        LanguageCodes = "bg,tr-BG"
      });
      // FIPS "UV" shares no letter with Iso2 "BF", so FIPS cannot be derived from Iso2 or Name.
      countries.Add(new Country
      {
        ID = 34,
        Name = "Burkina Faso",
        Iso2 = "BF",
        Iso3 = "BFA",
        TopLevelDomain = "bf",
        FIPS = "UV",
        IsoNumeric = 854,
        GeoNameId = 2361809,
        E164 = 226,
        PhoneCode = "226",
        Currency = "Franc",
        LanguageCodes = "fr-BF"
      });
      // FIPS "BY" is Belarus's Iso2 (ID 20).
      countries.Add(new Country
      {
        ID = 35,
        Name = "Burundi",
        Iso2 = "BI",
        Iso3 = "BDI",
        TopLevelDomain = "bi",
        FIPS = "BY",
        IsoNumeric = 108,
        GeoNameId = 433561,
        E164 = 257,
        PhoneCode = "257",
        Currency = "Franc",
        LanguageCodes = "fr-BI,rn"
      });
      // FIPS "CB" shares no letter with Iso2 "KH", and neither matches the first letter of Name.
      countries.Add(new Country
      {
        ID = 36,
        Name = "Cambodia",
        Iso2 = "KH",
        Iso3 = "KHM",
        TopLevelDomain = "kh",
        FIPS = "CB",
        IsoNumeric = 116,
        GeoNameId = 1831722,
        E164 = 855,
        PhoneCode = "855",
        Currency = "Riels",
        LanguageCodes = "km,fr,en"
      });
      countries.Add(new Country
      {
        ID = 37,
        Name = "Cameroon",
        Iso2 = "CM",
        Iso3 = "CMR",
        TopLevelDomain = "cm",
        FIPS = "CM",
        IsoNumeric = 120,
        GeoNameId = 2233387,
        E164 = 237,
        PhoneCode = "237",
        Currency = "Franc",
        LanguageCodes = "en-CM,fr-CM"
      });
      // PhoneCode is the bare "1" with no area code, as for United States (ID 229). Both have E164
      // 1, so a first-match search on PhoneCode "1" would return Canada, which comes first.
      countries.Add(new Country
      {
        ID = 38,
        Name = "Canada",
        Iso2 = "CA",
        Iso3 = "CAN",
        TopLevelDomain = "ca",
        FIPS = "CA",
        IsoNumeric = 124,
        GeoNameId = 6251999,
        E164 = 1,
        PhoneCode = "1",
        Currency = "Dollar",
        LanguageCodes = "en-CA,fr-CA,iu"
      });
      countries.Add(new Country
      {
        ID = 39,
        Name = "Cape Verde",
        Iso2 = "CV",
        Iso3 = "CPV",
        TopLevelDomain = "cv",
        FIPS = "CV",
        IsoNumeric = 132,
        GeoNameId = 3374766,
        E164 = 238,
        PhoneCode = "238",
        Currency = "Escudo",
        LanguageCodes = "pt-CV"
      });
      // FIPS "CJ"; PhoneCode "1-345" uses the hyphen form with prefix 1.
      countries.Add(new Country
      {
        ID = 40,
        Name = "Cayman Islands",
        Iso2 = "KY",
        Iso3 = "CYM",
        TopLevelDomain = "ky",
        FIPS = "CJ",
        IsoNumeric = 136,
        GeoNameId = 3580718,
        E164 = 1,
        PhoneCode = "1-345",
        Currency = "Dollar",
        LanguageCodes = "en-KY"
      });
      // FIPS "CT". Its Iso2 "CF" is the FIPS of Republic of the Congo (ID 173).
      countries.Add(new Country
      {
        ID = 41,
        Name = "Central African Republic",
        Iso2 = "CF",
        Iso3 = "CAF",
        TopLevelDomain = "cf",
        FIPS = "CT",
        IsoNumeric = 140,
        GeoNameId = 239880,
        E164 = 236,
        PhoneCode = "236",
        Currency = "Franc",
        LanguageCodes = "fr-CF,sg,ln,kg"
      });
      // FIPS "CD" is the Iso2 of Democratic Republic of the Congo (ID 56), and Iso2 "TD" is the
      // FIPS of Trinidad and Tobago (ID 218).
      countries.Add(new Country
      {
        ID = 42,
        Name = "Chad",
        Iso2 = "TD",
        Iso3 = "TCD",
        TopLevelDomain = "td",
        FIPS = "CD",
        IsoNumeric = 148,
        GeoNameId = 2434508,
        E164 = 235,
        PhoneCode = "235",
        Currency = "Franc",
        LanguageCodes = "fr-TD,ar-TD,sre"
      });
      // FIPS "CI" is Ivory Coast's Iso2 (ID 103).
      countries.Add(new Country
      {
        ID = 43,
        Name = "Chile",
        Iso2 = "CL",
        Iso3 = "CHL",
        TopLevelDomain = "cl",
        FIPS = "CI",
        IsoNumeric = 152,
        GeoNameId = 3895114,
        E164 = 56,
        PhoneCode = "56",
        Currency = "Peso",
        LanguageCodes = "es-CL"
      });
      // FIPS "CH" is Switzerland's Iso2 (ID 209), and Iso2 "CN" is Comoros's FIPS (ID 48).
      // Currency "Yuan Renminbi" has two words, so Currency may contain spaces.
      countries.Add(new Country
      {
        ID = 44,
        Name = "China",
        Iso2 = "CN",
        Iso3 = "CHN",
        TopLevelDomain = "cn",
        FIPS = "CH",
        IsoNumeric = 156,
        GeoNameId = 1814991,
        E164 = 86,
        PhoneCode = "86",
        Currency = "Yuan Renminbi",
        LanguageCodes = "zh-CN,yue,wuu,dta,ug,za"
      });
      // E164 61 and PhoneCode "61" duplicate the Australia record (ID 13), so neither field
      // separates the two.
      countries.Add(new Country
      {
        ID = 45,
        Name = "Christmas Island",
        Iso2 = "CX",
        Iso3 = "CXR",
        TopLevelDomain = "cx",
        FIPS = "KT",
        IsoNumeric = 162,
        GeoNameId = 2078138,
        E164 = 61,
        PhoneCode = "61",
        Currency = "Dollar",
        LanguageCodes = "en,zh,ms-CC"
      });
      // FIPS "CK" is Cook Islands' Iso2 (ID 49). E164 61 is the third use of that prefix.
      countries.Add(new Country
      {
        ID = 46,
        Name = "Cocos Islands",
        Iso2 = "CC",
        Iso3 = "CCK",
        TopLevelDomain = "cc",
        FIPS = "CK",
        IsoNumeric = 166,
        GeoNameId = 1547376,
        E164 = 61,
        PhoneCode = "61",
        Currency = "Dollar",
        LanguageCodes = "ms-CC,en"
      });
      countries.Add(new Country
      {
        ID = 47,
        Name = "Colombia",
        Iso2 = "CO",
        Iso3 = "COL",
        TopLevelDomain = "co",
        FIPS = "CO",
        IsoNumeric = 170,
        GeoNameId = 3686110,
        E164 = 57,
        PhoneCode = "57",
        Currency = "Peso",
        LanguageCodes = "es-CO"
      });
      // FIPS "CN" is China's Iso2 (ID 44).
      countries.Add(new Country
      {
        ID = 48,
        Name = "Comoros",
        Iso2 = "KM",
        Iso3 = "COM",
        TopLevelDomain = "km",
        FIPS = "CN",
        IsoNumeric = 174,
        GeoNameId = 921929,
        E164 = 269,
        PhoneCode = "269",
        Currency = "Franc",
        LanguageCodes = "ar,fr-KM"
      });
      // FIPS "CW" is Curacao's Iso2 (ID 53).
      countries.Add(new Country
      {
        ID = 49,
        Name = "Cook Islands",
        Iso2 = "CK",
        Iso3 = "COK",
        TopLevelDomain = "ck",
        FIPS = "CW",
        IsoNumeric = 184,
        GeoNameId = 1899402,
        E164 = 682,
        PhoneCode = "682",
        Currency = "Dollar",
        LanguageCodes = "en-CK,mi"
      });
      // FIPS "CS" differs from Iso2 "CR" in the second letter only, a near match that still points
      // at no other record's Iso2 here.
      countries.Add(new Country
      {
        ID = 50,
        Name = "Costa Rica",
        Iso2 = "CR",
        Iso3 = "CRI",
        TopLevelDomain = "cr",
        FIPS = "CS",
        IsoNumeric = 188,
        GeoNameId = 3624060,
        E164 = 506,
        PhoneCode = "506",
        Currency = "Colon",
        LanguageCodes = "es-CR,en"
      });
      countries.Add(new Country
      {
        ID = 51,
        Name = "Croatia",
        Iso2 = "HR",
        Iso3 = "HRV",
        TopLevelDomain = "hr",
        FIPS = "HR",
        IsoNumeric = 191,
        GeoNameId = 3202326,
        E164 = 385,
        PhoneCode = "385",
        Currency = "Kuna",
        LanguageCodes = "hr-HR,sr"
      });
      countries.Add(new Country
      {
        ID = 52,
        Name = "Cuba",
        Iso2 = "CU",
        Iso3 = "CUB",
        TopLevelDomain = "cu",
        FIPS = "CU",
        IsoNumeric = 192,
        GeoNameId = 3562981,
        E164 = 53,
        PhoneCode = "53",
        Currency = "Peso",
        LanguageCodes = "es-CU"
      });
      // E164 and PhoneCode 599 are repeated for Netherlands Antilles (ID 149). FIPS "UC" bears no
      // resemblance to Iso2 "CW".
      countries.Add(new Country
      {
        ID = 53,
        Name = "Curacao",
        Iso2 = "CW",
        Iso3 = "CUW",
        TopLevelDomain = "cw",
        FIPS = "UC",
        IsoNumeric = 531,
        GeoNameId = 7626836,
        E164 = 599,
        PhoneCode = "599",
        Currency = "Guilder",
        LanguageCodes = "nl,pap"
      });
      countries.Add(new Country
      {
        ID = 54,
        Name = "Cyprus",
        Iso2 = "CY",
        Iso3 = "CYP",
        TopLevelDomain = "cy",
        FIPS = "CY",
        IsoNumeric = 196,
        GeoNameId = 146669,
        E164 = 357,
        PhoneCode = "357",
        Currency = "Euro",
        LanguageCodes = "el-CY,tr-CY,en"
      });
      // FIPS "EZ" shares only one letter with Iso2 "CZ".
      countries.Add(new Country
      {
        ID = 55,
        Name = "Czech Republic",
        Iso2 = "CZ",
        Iso3 = "CZE",
        TopLevelDomain = "cz",
        FIPS = "EZ",
        IsoNumeric = 203,
        GeoNameId = 3077311,
        E164 = 420,
        PhoneCode = "420",
        Currency = "Koruna",
        LanguageCodes = "cs,sk"
      });
      // FIPS "CG" is the Iso2 of Republic of the Congo (ID 173), whose own FIPS "CF" is the Iso2
      // of Central African Republic (ID 41): a chain of three records through the two properties.
      countries.Add(new Country
      {
        ID = 56,
        Name = "Democratic Republic of the Congo",
        Iso2 = "CD",
        Iso3 = "COD",
        TopLevelDomain = "cd",
        FIPS = "CG",
        IsoNumeric = 180,
        GeoNameId = 203312,
        E164 = 243,
        PhoneCode = "243",
        Currency = "Franc",
        LanguageCodes = "fr-CD,ln,kg"
      });
      // FIPS "DA" differs from Iso2 "DK".
      countries.Add(new Country
      {
        ID = 57,
        Name = "Denmark",
        Iso2 = "DK",
        Iso3 = "DNK",
        TopLevelDomain = "dk",
        FIPS = "DA",
        IsoNumeric = 208,
        GeoNameId = 2623032,
        E164 = 45,
        PhoneCode = "45",
        Currency = "Krone",
        LanguageCodes = "da-DK,en,fo,de-DK"
      });
      countries.Add(new Country
      {
        ID = 58,
        Name = "Djibouti",
        Iso2 = "DJ",
        Iso3 = "DJI",
        TopLevelDomain = "dj",
        FIPS = "DJ",
        IsoNumeric = 262,
        GeoNameId = 223816,
        E164 = 253,
        PhoneCode = "253",
        Currency = "Franc",
        LanguageCodes = "fr-DJ,ar,so-DJ,aa"
      });
      // FIPS "DO" is the Iso2 of Dominican Republic, the next record.
      countries.Add(new Country
      {
        ID = 59,
        Name = "Dominica",
        Iso2 = "DM",
        Iso3 = "DMA",
        TopLevelDomain = "dm",
        FIPS = "DO",
        IsoNumeric = 212,
        GeoNameId = 3575830,
        E164 = 1,
        PhoneCode = "1-767",
        Currency = "Dollar",
        LanguageCodes = "en-DM"
      });
      // PhoneCode lists three prefixes separated by comma and space. Splitting on ',' and trimming
      // gives "1-809", "1-829" and "1-849", and each of those splits on '-' into 1 and an area
      // code, so PhoneCode can hold a list, not only one value.
      countries.Add(new Country
      {
        ID = 60,
        Name = "Dominican Republic",
        Iso2 = "DO",
        Iso3 = "DOM",
        TopLevelDomain = "do",
        FIPS = "DR",
        IsoNumeric = 214,
        GeoNameId = 3508796,
        E164 = 1,
        PhoneCode = "1-809, 1-829, 1-849",
        Currency = "Peso",
        LanguageCodes = "es-DO"
      });
      // FIPS "TT" is the Iso2 of Trinidad and Tobago (ID 218), and Iso2 "TL" is the FIPS of
      // Tokelau (ID 216).
      countries.Add(new Country
      {
        ID = 61,
        Name = "East Timor",
        Iso2 = "TL",
        Iso3 = "TLS",
        TopLevelDomain = "tl",
        FIPS = "TT",
        IsoNumeric = 626,
        GeoNameId = 1966436,
        E164 = 670,
        PhoneCode = "670",
        Currency = "Dollar",
        LanguageCodes = "tet,pt-TL,id,en"
      });
      // Currency "Dollar" appears here too, so the name does not tell apart currencies of
      // different countries.
      countries.Add(new Country
      {
        ID = 62,
        Name = "Ecuador",
        Iso2 = "EC",
        Iso3 = "ECU",
        TopLevelDomain = "ec",
        FIPS = "EC",
        IsoNumeric = 218,
        GeoNameId = 3658394,
        E164 = 593,
        PhoneCode = "593",
        Currency = "Dollar",
        LanguageCodes = "es-EC"
      });
      // IsoNumeric 818 with ID 63 shows the two numbers are unrelated; neither can be computed
      // from the other.
      countries.Add(new Country
      {
        ID = 63,
        Name = "Egypt",
        Iso2 = "EG",
        Iso3 = "EGY",
        TopLevelDomain = "eg",
        FIPS = "EG",
        IsoNumeric = 818,
        GeoNameId = 357994,
        E164 = 20,
        PhoneCode = "20",
        Currency = "Pound",
        LanguageCodes = "ar-EG,en,fr"
      });
      // FIPS "ES" is Spain's Iso2 (ID 202), and Iso2 "SV" is Svalbard and Jan Mayen's FIPS (ID
      // 206).
      countries.Add(new Country
      {
        ID = 64,
        Name = "El Salvador",
        Iso2 = "SV",
        Iso3 = "SLV",
        TopLevelDomain = "sv",
        FIPS = "ES",
        IsoNumeric = 222,
        GeoNameId = 3585968,
        E164 = 503,
        PhoneCode = "503",
        Currency = "Dollar",
        LanguageCodes = "es-SV"
      });
      // FIPS "EK". Iso2 "GQ" is Guam's FIPS (ID 84).
      countries.Add(new Country
      {
        ID = 65,
        Name = "Equatorial Guinea",
        Iso2 = "GQ",
        Iso3 = "GNQ",
        TopLevelDomain = "gq",
        FIPS = "EK",
        IsoNumeric = 226,
        GeoNameId = 2309096,
        E164 = 240,
        PhoneCode = "240",
        Currency = "Franc",
        LanguageCodes = "es-GQ,fr"
      });
      countries.Add(new Country
      {
        ID = 66,
        Name = "Eritrea",
        Iso2 = "ER",
        Iso3 = "ERI",
        TopLevelDomain = "er",
        FIPS = "ER",
        IsoNumeric = 232,
        GeoNameId = 338010,
        E164 = 291,
        PhoneCode = "291",
        Currency = "Nakfa",
        LanguageCodes = "aa-ER,ar,tig,kun,ti-ER"
      });
      // FIPS "EN" differs from Iso2 "EE".
      countries.Add(new Country
      {
        ID = 67,
        Name = "Estonia",
        Iso2 = "EE",
        Iso3 = "EST",
        TopLevelDomain = "ee",
        FIPS = "EN",
        IsoNumeric = 233,
        GeoNameId = 453733,
        E164 = 372,
        PhoneCode = "372",
        Currency = "Euro",
        LanguageCodes = "et,ru"
      });
      // IsoNumeric 231 is lower than Estonia's 233 in the record before, another sign the table is
      // not sorted by that field.
      countries.Add(new Country
      {
        ID = 68,
        Name = "Ethiopia",
        Iso2 = "ET",
        Iso3 = "ETH",
        TopLevelDomain = "et",
        FIPS = "ET",
        IsoNumeric = 231,
        GeoNameId = 337996,
        E164 = 251,
        PhoneCode = "251",
        Currency = "Birr",
        LanguageCodes = "am,en-ET,om-ET,ti-ET,so-ET,sid"
      });
      countries.Add(new Country
      {
        ID = 69,
        Name = "Falkland Islands",
        Iso2 = "FK",
        Iso3 = "FLK",
        TopLevelDomain = "fk",
        FIPS = "FK",
        IsoNumeric = 238,
        GeoNameId = 3474414,
        E164 = 500,
        PhoneCode = "500",
        Currency = "Pound",
        LanguageCodes = "en-FK"
      });
      countries.Add(new Country
      {
        ID = 70,
        Name = "Faroe Islands",
        Iso2 = "FO",
        Iso3 = "FRO",
        TopLevelDomain = "fo",
        FIPS = "FO",
        IsoNumeric = 234,
        GeoNameId = 2622320,
        E164 = 298,
        PhoneCode = "298",
        Currency = "Krone",
        LanguageCodes = "fo,da-FO"
      });
      countries.Add(new Country
      {
        ID = 71,
        Name = "Fiji",
        Iso2 = "FJ",
        Iso3 = "FJI",
        TopLevelDomain = "fj",
        FIPS = "FJ",
        IsoNumeric = 242,
        GeoNameId = 2205218,
        E164 = 679,
        PhoneCode = "679",
        Currency = "Dollar",
        LanguageCodes = "en-FJ,fj"
      });
      countries.Add(new Country
      {
        ID = 72,
        Name = "Finland",
        Iso2 = "FI",
        Iso3 = "FIN",
        TopLevelDomain = "fi",
        FIPS = "FI",
        IsoNumeric = 246,
        GeoNameId = 660013,
        E164 = 358,
        PhoneCode = "358",
        Currency = "Euro",
        LanguageCodes = "fi-FI,sv-FI,smn"
      });
      countries.Add(new Country
      {
        ID = 73,
        Name = "France",
        Iso2 = "FR",
        Iso3 = "FRA",
        TopLevelDomain = "fr",
        FIPS = "FR",
        IsoNumeric = 250,
        GeoNameId = 3017382,
        E164 = 33,
        PhoneCode = "33",
        Currency = "Euro",
        LanguageCodes = "fr-FR,frp,br,co,ca,eu,oc"
      });
      // FIPS "FP" reverses nothing of Iso2 "PF" except the letters themselves, so swapped-letter
      // codes are not a reliable match.
      countries.Add(new Country
      {
        ID = 74,
        Name = "French Polynesia",
        Iso2 = "PF",
        Iso3 = "PYF",
        TopLevelDomain = "pf",
        FIPS = "FP",
        IsoNumeric = 258,
        GeoNameId = 4030656,
        E164 = 689,
        PhoneCode = "689",
        Currency = "Franc",
        LanguageCodes = "fr-PF,ty"
      });
      // FIPS "GB" is the Iso2 of United Kingdom (ID 228).
      countries.Add(new Country
      {
        ID = 75,
        Name = "Gabon",
        Iso2 = "GA",
        Iso3 = "GAB",
        TopLevelDomain = "ga",
        FIPS = "GB",
        IsoNumeric = 266,
        GeoNameId = 2400553,
        E164 = 241,
        PhoneCode = "241",
        Currency = "Franc",
        LanguageCodes = "fr-GA"
      });
      // FIPS "GA" is Gabon's Iso2, the record before, and Iso2 "GM" is Germany's FIPS (ID 78).
      countries.Add(new Country
      {
        ID = 76,
        Name = "Gambia",
        Iso2 = "GM",
        Iso3 = "GMB",
        TopLevelDomain = "gm",
        FIPS = "GA",
        IsoNumeric = 270,
        GeoNameId = 2413451,
        E164 = 220,
        PhoneCode = "220",
        Currency = "Dalasi",
        LanguageCodes = "en-GM,mnk,wof,wo,ff"
      });
      // FIPS "GG" is Guernsey's Iso2 (ID 86).
      countries.Add(new Country
      {
        ID = 77,
        Name = "Georgia",
        Iso2 = "GE",
        Iso3 = "GEO",
        TopLevelDomain = "ge",
        FIPS = "GG",
        IsoNumeric = 268,
        GeoNameId = 614540,
        E164 = 995,
        PhoneCode = "995",
        Currency = "Lari",
        LanguageCodes = "ka,ru,hy,az"
      });
      // Iso2 "DE" and FIPS "GM" share no letter, and "GM" is Gambia's Iso2.
      countries.Add(new Country
      {
        ID = 78,
        Name = "Germany",
        Iso2 = "DE",
        Iso3 = "DEU",
        TopLevelDomain = "de",
        FIPS = "GM",
        IsoNumeric = 276,
        GeoNameId = 2921044,
        E164 = 49,
        PhoneCode = "49",
        Currency = "Euro",
        LanguageCodes = "de"
      });
      countries.Add(new Country
      {
        ID = 79,
        Name = "Ghana",
        Iso2 = "GH",
        Iso3 = "GHA",
        TopLevelDomain = "gh",
        FIPS = "GH",
        IsoNumeric = 288,
        GeoNameId = 2300660,
        E164 = 233,
        PhoneCode = "233",
        Currency = "Cedi",
        LanguageCodes = "en-GH,ak,ee,tw"
      });
      countries.Add(new Country
      {
        ID = 80,
        Name = "Gibraltar",
        Iso2 = "GI",
        Iso3 = "GIB",
        TopLevelDomain = "gi",
        FIPS = "GI",
        IsoNumeric = 292,
        GeoNameId = 2411586,
        E164 = 350,
        PhoneCode = "350",
        Currency = "Pound",
        LanguageCodes = "en-GI,es,it,pt"
      });
      countries.Add(new Country
      {
        ID = 81,
        Name = "Greece",
        Iso2 = "GR",
        Iso3 = "GRC",
        TopLevelDomain = "gr",
        FIPS = "GR",
        IsoNumeric = 300,
        GeoNameId = 390903,
        E164 = 30,
        PhoneCode = "30",
        Currency = "Euro",
        LanguageCodes = "el-GR,en,fr"
      });
      countries.Add(new Country
      {
        ID = 82,
        Name = "Greenland",
        Iso2 = "GL",
        Iso3 = "GRL",
        TopLevelDomain = "gl",
        FIPS = "GL",
        IsoNumeric = 304,
        GeoNameId = 3425505,
        E164 = 299,
        PhoneCode = "299",
        Currency = "Krone",
        LanguageCodes = "kl,da-GL,en"
      });
      // FIPS "GJ"; PhoneCode "1-473" uses the hyphen form with prefix 1.
      countries.Add(new Country
      {
        ID = 83,
        Name = "Grenada",
        Iso2 = "GD",
        Iso3 = "GRD",
        TopLevelDomain = "gd",
        FIPS = "GJ",
        IsoNumeric = 308,
        GeoNameId = 3580239,
        E164 = 1,
        PhoneCode = "1-473",
        Currency = "Dollar",
        LanguageCodes = "en-GD"
      });
      // FIPS "GQ" is Equatorial Guinea's Iso2 (ID 65).
      countries.Add(new Country
      {
        ID = 84,
        Name = "Guam",
        Iso2 = "GU",
        Iso3 = "GUM",
        TopLevelDomain = "gu",
        FIPS = "GQ",
        IsoNumeric = 316,
        GeoNameId = 4043988,
        E164 = 1,
        PhoneCode = "1-671",
        Currency = "Dollar",
        LanguageCodes = "en-GU,ch-GU"
      });
      countries.Add(new Country
      {
        ID = 85,
        Name = "Guatemala",
        Iso2 = "GT",
        Iso3 = "GTM",
        TopLevelDomain = "gt",
        FIPS = "GT",
        IsoNumeric = 320,
        GeoNameId = 3595528,
        E164 = 502,
        PhoneCode = "502",
        Currency = "Quetzal",
        LanguageCodes = "es-GT"
      });
      // The hyphen form is not limited to prefix 1: "44-1481" splits into E164 44 and 1481. FIPS
      // "GK".
      countries.Add(new Country
      {
        ID = 86,
        Name = "Guernsey",
        Iso2 = "GG",
        Iso3 = "GGY",
        TopLevelDomain = "gg",
        FIPS = "GK",
        IsoNumeric = 831,
        GeoNameId = 3042362,
        E164 = 44,
        PhoneCode = "44-1481",
        Currency = "Pound",
        LanguageCodes = "en,fr"
      });
      // FIPS "GV" differs from Iso2 "GN".
      countries.Add(new Country
      {
        ID = 87,
        Name = "Guinea",
        Iso2 = "GN",
        Iso3 = "GIN",
        TopLevelDomain = "gn",
        FIPS = "GV",
        IsoNumeric = 324,
        GeoNameId = 2420477,
        E164 = 224,
        PhoneCode = "224",
        Currency = "Franc",
        LanguageCodes = "fr-GN"
      });
      // FIPS "PU" shares no letter with Iso2 "GW". Name contains a hyphen, so Name must not be
      // split on '-' the way PhoneCode is.
      countries.Add(new Country
      {
        ID = 88,
        Name = "Guinea-Bissau",
        Iso2 = "GW",
        Iso3 = "GNB",
        TopLevelDomain = "gw",
        FIPS = "PU",
        IsoNumeric = 624,
        GeoNameId = 2372248,
        E164 = 245,
        PhoneCode = "245",
        Currency = "Franc",
        LanguageCodes = "pt-GW,pov"
      });
      countries.Add(new Country
      {
        ID = 89,
        Name = "Guyana",
        Iso2 = "GY",
        Iso3 = "GUY",
        TopLevelDomain = "gy",
        FIPS = "GY",
        IsoNumeric = 328,
        GeoNameId = 3378535,
        E164 = 592,
        PhoneCode = "592",
        Currency = "Dollar",
        LanguageCodes = "en-GY"
      });
      // FIPS "HA" differs from Iso2 "HT".
      countries.Add(new Country
      {
        ID = 90,
        Name = "Haiti",
        Iso2 = "HT",
        Iso3 = "HTI",
        TopLevelDomain = "ht",
        FIPS = "HA",
        IsoNumeric = 332,
        GeoNameId = 3723988,
        E164 = 509,
        PhoneCode = "509",
        Currency = "Gourde",
        LanguageCodes = "ht,fr-HT"
      });
      // FIPS "HO" differs from Iso2 "HN".
      countries.Add(new Country
      {
        ID = 91,
        Name = "Honduras",
        Iso2 = "HN",
        Iso3 = "HND",
        TopLevelDomain = "hn",
        FIPS = "HO",
        IsoNumeric = 340,
        GeoNameId = 3608932,
        E164 = 504,
        PhoneCode = "504",
        Currency = "Lempira",
        LanguageCodes = "es-HN"
      });
      countries.Add(new Country
      {
        ID = 92,
        Name = "Hong Kong",
        Iso2 = "HK",
        Iso3 = "HKG",
        TopLevelDomain = "hk",
        FIPS = "HK",
        IsoNumeric = 344,
        GeoNameId = 1819730,
        E164 = 852,
        PhoneCode = "852",
        Currency = "Dollar",
        LanguageCodes = "zh-HK,yue,zh,en"
      });
      countries.Add(new Country
      {
        ID = 93,
        Name = "Hungary",
        Iso2 = "HU",
        Iso3 = "HUN",
        TopLevelDomain = "hu",
        FIPS = "HU",
        IsoNumeric = 348,
        GeoNameId = 719819,
        E164 = 36,
        PhoneCode = "36",
        Currency = "Forint",
        LanguageCodes = "hu-HU"
      });
      // FIPS "IC"; Iso2 "IS" is Israel's FIPS (ID 101).
      countries.Add(new Country
      {
        ID = 94,
        Name = "Iceland",
        Iso2 = "IS",
        Iso3 = "ISL",
        TopLevelDomain = "is",
        FIPS = "IC",
        IsoNumeric = 352,
        GeoNameId = 2629691,
        E164 = 354,
        PhoneCode = "354",
        Currency = "Krona",
        LanguageCodes = "is,en,de,da,sv,no"
      });
      // Twenty-six comma-separated codes, from two letters up to three, some with a region suffix;
      // code that stores or shows LanguageCodes cannot assume a short list.
      countries.Add(new Country
      {
        ID = 95,
        Name = "India",
        Iso2 = "IN",
        Iso3 = "IND",
        TopLevelDomain = "in",
        FIPS = "IN",
        IsoNumeric = 356,
        GeoNameId = 1269750,
        E164 = 91,
        PhoneCode = "91",
        Currency = "Rupee",
        LanguageCodes = "en-IN,hi,bn,te,mr,ta,ur,gu,kn,ml,or,pa,as,bh,sat,ks,ne,sd,kok,doi,mni,sit,sa,fr,lus,inc"
      });
      countries.Add(new Country
      {
        ID = 96,
        Name = "Indonesia",
        Iso2 = "ID",
        Iso3 = "IDN",
        TopLevelDomain = "id",
        FIPS = "ID",
        IsoNumeric = 360,
        GeoNameId = 1643084,
        E164 = 62,
        PhoneCode = "62",
        Currency = "Rupiah",
        LanguageCodes = "id,en,nl,jv"
      });
      countries.Add(new Country
      {
        ID = 97,
        Name = "Iran",
        Iso2 = "IR",
        Iso3 = "IRN",
        TopLevelDomain = "ir",
        FIPS = "IR",
        IsoNumeric = 364,
        GeoNameId = 130758,
        E164 = 98,
        PhoneCode = "98",
        Currency = "Rial",
        LanguageCodes = "fa-IR,ku"
      });
      // GeoNameId 99237 has five digits, fewer than most. FIPS "IZ" differs from Iso2 "IQ".
      countries.Add(new Country
      {
        ID = 98,
        Name = "Iraq",
        Iso2 = "IQ",
        Iso3 = "IRQ",
        TopLevelDomain = "iq",
        FIPS = "IZ",
        IsoNumeric = 368,
        GeoNameId = 99237,
        E164 = 964,
        PhoneCode = "964",
        Currency = "Dinar",
        LanguageCodes = "ar-IQ,ku,hy"
      });
      // FIPS "EI" holds the same letters as Iso2 "IE" in reverse order.
      countries.Add(new Country
      {
        ID = 99,
        Name = "Ireland",
        Iso2 = "IE",
        Iso3 = "IRL",
        TopLevelDomain = "ie",
        FIPS = "EI",
        IsoNumeric = 372,
        GeoNameId = 2963597,
        E164 = 353,
        PhoneCode = "353",
        Currency = "Euro",
        LanguageCodes = "en-IE,ga-IE"
      });
      // PhoneCode "44-1624" splits into E164 44 and 1624, the same pattern as Guernsey and Jersey.
      countries.Add(new Country
      {
        ID = 100,
        Name = "Isle of Man",
        Iso2 = "IM",
        Iso3 = "IMN",
        TopLevelDomain = "im",
        FIPS = "IM",
        IsoNumeric = 833,
        GeoNameId = 3042225,
        E164 = 44,
        PhoneCode = "44-1624",
        Currency = "Pound",
        LanguageCodes = "en,gv"
      });
      // FIPS "IS" is Iceland's Iso2 (ID 94).
      countries.Add(new Country
      {
        ID = 101,
        Name = "Israel",
        Iso2 = "IL",
        Iso3 = "ISR",
        TopLevelDomain = "il",
        FIPS = "IS",
        IsoNumeric = 376,
        GeoNameId = 294640,
        E164 = 972,
        PhoneCode = "972",
        Currency = "Shekel",
        LanguageCodes = "he,ar-IL,en-IL,"
      });
      countries.Add(new Country
      {
        ID = 102,
        Name = "Italy",
        Iso2 = "IT",
        Iso3 = "ITA",
        TopLevelDomain = "it",
        FIPS = "IT",
        IsoNumeric = 380,
        GeoNameId = 3175395,
        E164 = 39,
        PhoneCode = "39",
        Currency = "Euro",
        LanguageCodes = "it-IT,de-IT,fr-IT,sc,ca,co,sl"
      });
      // FIPS "IV"; Iso2 "CI" is Chile's FIPS (ID 43).
      countries.Add(new Country
      {
        ID = 103,
        Name = "Ivory Coast",
        Iso2 = "CI",
        Iso3 = "CIV",
        TopLevelDomain = "ci",
        FIPS = "IV",
        IsoNumeric = 384,
        GeoNameId = 2287781,
        E164 = 225,
        PhoneCode = "225",
        Currency = "Franc",
        LanguageCodes = "fr-CI"
      });
      countries.Add(new Country
      {
        ID = 104,
        Name = "Jamaica",
        Iso2 = "JM",
        Iso3 = "JAM",
        TopLevelDomain = "jm",
        FIPS = "JM",
        IsoNumeric = 388,
        GeoNameId = 3489940,
        E164 = 1,
        PhoneCode = "1-876",
        Currency = "Dollar",
        LanguageCodes = "en-JM"
      });
      // FIPS "JA" differs from Iso2 "JP".
      countries.Add(new Country
      {
        ID = 105,
        Name = "Japan",
        Iso2 = "JP",
        Iso3 = "JPN",
        TopLevelDomain = "jp",
        FIPS = "JA",
        IsoNumeric = 392,
        GeoNameId = 1861060,
        E164 = 81,
        PhoneCode = "81",
        Currency = "Yen",
        LanguageCodes = "ja"
      });
      // E164 44 appears here, for Guernsey, Isle of Man and United Kingdom, four records in all;
      // PhoneCode "44-1534" is the only field that separates Jersey from them.
      countries.Add(new Country
      {
        ID = 106,
        Name = "Jersey",
        Iso2 = "JE",
        Iso3 = "JEY",
        TopLevelDomain = "je",
        FIPS = "JE",
        IsoNumeric = 832,
        GeoNameId = 3042142,
        E164 = 44,
        PhoneCode = "44-1534",
        Currency = "Pound",
        LanguageCodes = "en,pt"
      });
      countries.Add(new Country
      {
        ID = 107,
        Name = "Jordan",
        Iso2 = "JO",
        Iso3 = "JOR",
        TopLevelDomain = "jo",
        FIPS = "JO",
        IsoNumeric = 400,
        GeoNameId = 248816,
        E164 = 962,
        PhoneCode = "962",
        Currency = "Dinar",
        LanguageCodes = "ar-JO,en"
      });
      // E164 7 and PhoneCode "7" are repeated for Russia (ID 176), so neither field separates the
      // two; a first match returns Kazakhstan.
      countries.Add(new Country
      {
        ID = 108,
        Name = "Kazakhstan",
        Iso2 = "KZ",
        Iso3 = "KAZ",
        TopLevelDomain = "kz",
        FIPS = "KZ",
        IsoNumeric = 398,
        GeoNameId = 1522867,
        E164 = 7,
        PhoneCode = "7",
        Currency = "Tenge",
        LanguageCodes = "kk,ru"
      });
      countries.Add(new Country
      {
        ID = 109,
        Name = "Kenya",
        Iso2 = "KE",
        Iso3 = "KEN",
        TopLevelDomain = "ke",
        FIPS = "KE",
        IsoNumeric = 404,
        GeoNameId = 192950,
        E164 = 254,
        PhoneCode = "254",
        Currency = "Shilling",
        LanguageCodes = "en-KE,sw-KE"
      });
      // FIPS "KR" is South Korea's Iso2 (ID 200).
      countries.Add(new Country
      {
        ID = 110,
        Name = "Kiribati",
        Iso2 = "KI",
        Iso3 = "KIR",
        TopLevelDomain = "ki",
        FIPS = "KR",
        IsoNumeric = 296,
        GeoNameId = 4030945,
        E164 = 686,
        PhoneCode = "686",
        Currency = "Dollar",
        LanguageCodes = "en-KI,gil"
      });
      // TopLevelDomain is "" and IsoNumeric is 0 here, so code that shows or searches these fields
      // gets an empty text and 0 for this record, and a three-digit display of IsoNumeric gives
      // 000. GetCountry(111) still finds it, since lookups use ID.
      countries.Add(new Country
      {
        ID = 111,
        Name = "Kosovo",
        Iso2 = "XK",
        Iso3 = "XKX",
        TopLevelDomain = "",
        FIPS = "KV",
        IsoNumeric = 0,
        GeoNameId = 831053,
        E164 = 383,
        PhoneCode = "383",
        Currency = "Euro",
        LanguageCodes = "sq,sr"
      });
      // FIPS "KU" differs from Iso2 "KW".
      countries.Add(new Country
      {
        ID = 112,
        Name = "Kuwait",
        Iso2 = "KW",
        Iso3 = "KWT",
        TopLevelDomain = "kw",
        FIPS = "KU",
        IsoNumeric = 414,
        GeoNameId = 285570,
        E164 = 965,
        PhoneCode = "965",
        Currency = "Dinar",
        LanguageCodes = "ar-KW,en"
      });
      countries.Add(new Country
      {
        ID = 113,
        Name = "Kyrgyzstan",
        Iso2 = "KG",
        Iso3 = "KGZ",
        TopLevelDomain = "kg",
        FIPS = "KG",
        IsoNumeric = 417,
        GeoNameId = 1527747,
        E164 = 996,
        PhoneCode = "996",
        Currency = "Som",
        LanguageCodes = "ky,uz,ru"
      });
      countries.Add(new Country
      {
        ID = 114,
        Name = "Laos",
        Iso2 = "LA",
        Iso3 = "LAO",
        TopLevelDomain = "la",
        FIPS = "LA",
        IsoNumeric = 418,
        GeoNameId = 1655842,
        E164 = 856,
        PhoneCode = "856",
        Currency = "Kip",
        LanguageCodes = "lo,fr,en"
      });
      // FIPS "LG" differs from Iso2 "LV".
      countries.Add(new Country
      {
        ID = 115,
        Name = "Latvia",
        Iso2 = "LV",
        Iso3 = "LVA",
        TopLevelDomain = "lv",
        FIPS = "LG",
        IsoNumeric = 428,
        GeoNameId = 458258,
        E164 = 371,
        PhoneCode = "371",
        Currency = "Euro",
        LanguageCodes = "lv,ru,lt"
      });
      // FIPS "LE" differs from Iso2 "LB".
      countries.Add(new Country
      {
        ID = 116,
        Name = "Lebanon",
        Iso2 = "LB",
        Iso3 = "LBN",
        TopLevelDomain = "lb",
        FIPS = "LE",
        IsoNumeric = 422,
        GeoNameId = 272103,
        E164 = 961,
        PhoneCode = "961",
        Currency = "Pound",
        LanguageCodes = "ar-LB,fr-LB,en,hy"
      });
      // FIPS "LT" is Lithuania's Iso2 (ID 121), and Iso2 "LS" is Liechtenstein's FIPS (ID 120).
      countries.Add(new Country
      {
        ID = 117,
        Name = "Lesotho",
        Iso2 = "LS",
        Iso3 = "LSO",
        TopLevelDomain = "ls",
        FIPS = "LT",
        IsoNumeric = 426,
        GeoNameId = 932692,
        E164 = 266,
        PhoneCode = "266",
        Currency = "Loti",
        LanguageCodes = "en-LS,st,zu,xh"
      });
      // FIPS "LI" is Liechtenstein's Iso2 (ID 120).
      countries.Add(new Country
      {
        ID = 118,
        Name = "Liberia",
        Iso2 = "LR",
        Iso3 = "LBR",
        TopLevelDomain = "lr",
        FIPS = "LI",
        IsoNumeric = 430,
        GeoNameId = 2275384,
        E164 = 231,
        PhoneCode = "231",
        Currency = "Dollar",
        LanguageCodes = "en-LR"
      });
      countries.Add(new Country
      {
        ID = 119,
        Name = "Libya",
        Iso2 = "LY",
        Iso3 = "LBY",
        TopLevelDomain = "ly",
        FIPS = "LY",
        IsoNumeric = 434,
        GeoNameId = 2215636,
        E164 = 218,
        PhoneCode = "218",
        Currency = "Dinar",
        LanguageCodes = "ar-LY,it,en"
      });
      // FIPS "LS" is Lesotho's Iso2 (ID 117), so "LS" and "LI" each name two different records
      // depending on the property read.
      countries.Add(new Country
      {
        ID = 120,
        Name = "Liechtenstein",
        Iso2 = "LI",
        Iso3 = "LIE",
        TopLevelDomain = "li",
        FIPS = "LS",
        IsoNumeric = 438,
        GeoNameId = 3042058,
        E164 = 423,
        PhoneCode = "423",
        Currency = "Franc",
        LanguageCodes = "de-LI"
      });
      // FIPS "LH" differs from Iso2 "LT".
      countries.Add(new Country
      {
        ID = 121,
        Name = "Lithuania",
        Iso2 = "LT",
        Iso3 = "LTU",
        TopLevelDomain = "lt",
        FIPS = "LH",
        IsoNumeric = 440,
        GeoNameId = 597427,
        E164 = 370,
        PhoneCode = "370",
        Currency = "Euro",
        LanguageCodes = "lt,ru,pl"
      });
      countries.Add(new Country
      {
        ID = 122,
        Name = "Luxembourg",
        Iso2 = "LU",
        Iso3 = "LUX",
        TopLevelDomain = "lu",
        FIPS = "LU",
        IsoNumeric = 442,
        GeoNameId = 2960313,
        E164 = 352,
        PhoneCode = "352",
        Currency = "Euro",
        LanguageCodes = "lb,de-LU,fr-LU"
      });
      // FIPS "MC" is Monaco's Iso2 (ID 138), and Iso2 "MO" is Morocco's FIPS (ID 142).
      countries.Add(new Country
      {
        ID = 123,
        Name = "Macau",
        Iso2 = "MO",
        Iso3 = "MAC",
        TopLevelDomain = "mo",
        FIPS = "MC",
        IsoNumeric = 446,
        GeoNameId = 1821275,
        E164 = 853,
        PhoneCode = "853",
        Currency = "Pataca",
        LanguageCodes = "zh,zh-MO,pt"
      });
      // IsoNumeric 807 with ID 124 again shows IsoNumeric does not follow list order.
      countries.Add(new Country
      {
        ID = 124,
        Name = "Macedonia",
        Iso2 = "MK",
        Iso3 = "MKD",
        TopLevelDomain = "mk",
        FIPS = "MK",
        IsoNumeric = 807,
        GeoNameId = 718075,
        E164 = 389,
        PhoneCode = "389",
        Currency = "Denar",
        LanguageCodes = "mk,sq,tr,rmm,sr"
      });
      // FIPS "MA" is Morocco's Iso2 (ID 142), and Iso2 "MG" is Mongolia's FIPS (ID 139).
      countries.Add(new Country
      {
        ID = 125,
        Name = "Madagascar",
        Iso2 = "MG",
        Iso3 = "MDG",
        TopLevelDomain = "mg",
        FIPS = "MA",
        IsoNumeric = 450,
        GeoNameId = 1062947,
        E164 = 261,
        PhoneCode = "261",
        Currency = "Ariary",
        LanguageCodes = "fr-MG,mg"
      });
      // FIPS "MI" differs from Iso2 "MW".
      countries.Add(new Country
      {
        ID = 126,
        Name = "Malawi",
        Iso2 = "MW",
        Iso3 = "MWI",
        TopLevelDomain = "mw",
        FIPS = "MI",
        IsoNumeric = 454,
        GeoNameId = 927384,
        E164 = 265,
        PhoneCode = "265",
        Currency = "Kwacha",
        LanguageCodes = "ny,yao,tum,swk"
      });
      countries.Add(new Country
      {
        ID = 127,
        Name = "Malaysia",
        Iso2 = "MY",
        Iso3 = "MYS",
        TopLevelDomain = "my",
        FIPS = "MY",
        IsoNumeric = 458,
        GeoNameId = 1733045,
        E164 = 60,
        PhoneCode = "60",
        Currency = "Ringgit",
        LanguageCodes = "ms-MY,en,zh,ta,te,ml,pa,th"
      });
      countries.Add(new Country
      {
        ID = 128,
        Name = "Maldives",
        Iso2 = "MV",
        Iso3 = "MDV",
        TopLevelDomain = "mv",
        FIPS = "MV",
        IsoNumeric = 462,
        GeoNameId = 1282028,
        E164 = 960,
        PhoneCode = "960",
        Currency = "Rufiyaa",
        LanguageCodes = "dv,en"
      });
      countries.Add(new Country
      {
        ID = 129,
        Name = "Mali",
        Iso2 = "ML",
        Iso3 = "MLI",
        TopLevelDomain = "ml",
        FIPS = "ML",
        IsoNumeric = 466,
        GeoNameId = 2453866,
        E164 = 223,
        PhoneCode = "223",
        Currency = "Franc",
        LanguageCodes = "fr-ML,bm"
      });
      countries.Add(new Country
      {
        ID = 130,
        Name = "Malta",
        Iso2 = "MT",
        Iso3 = "MLT",
        TopLevelDomain = "mt",
        FIPS = "MT",
        IsoNumeric = 470,
        GeoNameId = 2562770,
        E164 = 356,
        PhoneCode = "356",
        Currency = "Euro",
        LanguageCodes = "mt,en-MT"
      });
      // FIPS "RM"; Iso2 "MH" is Montserrat's FIPS (ID 141).
      countries.Add(new Country
      {
        ID = 131,
        Name = "Marshall Islands",
        Iso2 = "MH",
        Iso3 = "MHL",
        TopLevelDomain = "mh",
        FIPS = "RM",
        IsoNumeric = 584,
        GeoNameId = 2080185,
        E164 = 692,
        PhoneCode = "692",
        Currency = "Dollar",
        LanguageCodes = "mh,en-MH"
      });
      countries.Add(new Country
      {
        ID = 132,
        Name = "Mauritania",
        Iso2 = "MR",
        Iso3 = "MRT",
        TopLevelDomain = "mr",
        FIPS = "MR",
        IsoNumeric = 478,
        GeoNameId = 2378080,
        E164 = 222,
        PhoneCode = "222",
        Currency = "Ouguiya",
        LanguageCodes = "ar-MR,fuc,snk,fr,mey,wo"
      });
      // FIPS "MP" is the Iso2 of Northern Mariana Islands (ID 157), and Iso2 "MU" is Oman's FIPS
      // (ID 159).
      countries.Add(new Country
      {
        ID = 133,
        Name = "Mauritius",
        Iso2 = "MU",
        Iso3 = "MUS",
        TopLevelDomain = "mu",
        FIPS = "MP",
        IsoNumeric = 480,
        GeoNameId = 934292,
        E164 = 230,
        PhoneCode = "230",
        Currency = "Rupee",
        LanguageCodes = "en-MU,bho,fr"
      });
      // Iso3 "MYT" does not start with Iso2 "YT", so Iso3 cannot be derived from Iso2. FIPS "MF"
      // is Saint Martin's Iso2 (ID 182), and E164 262 is repeated for Reunion (ID 174).
      countries.Add(new Country
      {
        ID = 134,
        Name = "Mayotte",
        Iso2 = "YT",
        Iso3 = "MYT",
        TopLevelDomain = "yt",
        FIPS = "MF",
        IsoNumeric = 175,
        GeoNameId = 1024031,
        E164 = 262,
        PhoneCode = "262",
        Currency = "Euro",
        LanguageCodes = "fr-YT"
      });
      countries.Add(new Country
      {
        ID = 135,
        Name = "Mexico",
        Iso2 = "MX",
        Iso3 = "MEX",
        TopLevelDomain = "mx",
        FIPS = "MX",
        IsoNumeric = 484,
        GeoNameId = 3996063,
        E164 = 52,
        PhoneCode = "52",
        Currency = "Peso",
        LanguageCodes = "es-MX"
      });
      countries.Add(new Country
      {
        ID = 136,
        Name = "Micronesia",
        Iso2 = "FM",
        Iso3 = "FSM",
        TopLevelDomain = "fm",
        FIPS = "FM",
        IsoNumeric = 583,
        GeoNameId = 2081918,
        E164 = 691,
        PhoneCode = "691",
        Currency = "Dollar",
        LanguageCodes = "en-FM,chk,pon,yap,kos,uli,woe,nkr,kpg"
      });
      countries.Add(new Country
      {
        ID = 137,
        Name = "Moldova",
        Iso2 = "MD",
        Iso3 = "MDA",
        TopLevelDomain = "md",
        FIPS = "MD",
        IsoNumeric = 498,
        GeoNameId = 617790,
        E164 = 373,
        PhoneCode = "373",
        Currency = "Leu",
        LanguageCodes = "ro,ru,gag,tr"
      });
      // FIPS "MN" is Mongolia's Iso2, the next record.
      countries.Add(new Country
      {
        ID = 138,
        Name = "Monaco",
        Iso2 = "MC",
        Iso3 = "MCO",
        TopLevelDomain = "mc",
        FIPS = "MN",
        IsoNumeric = 492,
        GeoNameId = 2993457,
        E164 = 377,
        PhoneCode = "377",
        Currency = "Euro",
        LanguageCodes = "fr-MC,en,it"
      });
      // FIPS "MG" is Madagascar's Iso2 (ID 125).
      countries.Add(new Country
      {
        ID = 139,
        Name = "Mongolia",
        Iso2 = "MN",
        Iso3 = "MNG",
        TopLevelDomain = "mn",
        FIPS = "MG",
        IsoNumeric = 496,
        GeoNameId = 2029969,
        E164 = 976,
        PhoneCode = "976",
        Currency = "Tugrik",
        LanguageCodes = "mn,ru"
      });
      // FIPS "MJ" differs from Iso2 "ME".
      countries.Add(new Country
      {
        ID = 140,
        Name = "Montenegro",
        Iso2 = "ME",
        Iso3 = "MNE",
        TopLevelDomain = "me",
        FIPS = "MJ",
        IsoNumeric = 499,
        GeoNameId = 3194884,
        E164 = 382,
        PhoneCode = "382",
        Currency = "Euro",
        LanguageCodes = "sr,hu,bs,sq,hr,rom"
      });
      // FIPS "MH" is Marshall Islands' Iso2 (ID 131); PhoneCode "1-664" uses the hyphen form.
      countries.Add(new Country
      {
        ID = 141,
        Name = "Montserrat",
        Iso2 = "MS",
        Iso3 = "MSR",
        TopLevelDomain = "ms",
        FIPS = "MH",
        IsoNumeric = 500,
        GeoNameId = 3578097,
        E164 = 1,
        PhoneCode = "1-664",
        Currency = "Dollar",
        LanguageCodes = "en-MS"
      });
      // E164 212 and PhoneCode "212" are repeated for Western Sahara (ID 237). FIPS "MO" is
      // Macau's Iso2.
      countries.Add(new Country
      {
        ID = 142,
        Name = "Morocco",
        Iso2 = "MA",
        Iso3 = "MAR",
        TopLevelDomain = "ma",
        FIPS = "MO",
        IsoNumeric = 504,
        GeoNameId = 2542007,
        E164 = 212,
        PhoneCode = "212",
        Currency = "Dirham",
        LanguageCodes = "ar-MA,fr"
      });
      countries.Add(new Country
      {
        ID = 143,
        Name = "Mozambique",
        Iso2 = "MZ",
        Iso3 = "MOZ",
        TopLevelDomain = "mz",
        FIPS = "MZ",
        IsoNumeric = 508,
        GeoNameId = 1036973,
        E164 = 258,
        PhoneCode = "258",
        Currency = "Metical",
        LanguageCodes = "pt-MZ,vmw"
      });
      // FIPS "BM" is Bermuda's Iso2 (ID 24), sharing no letter with Iso2 "MM".
      countries.Add(new Country
      {
        ID = 144,
        Name = "Myanmar",
        Iso2 = "MM",
        Iso3 = "MMR",
        TopLevelDomain = "mm",
        FIPS = "BM",
        IsoNumeric = 104,
        GeoNameId = 1327865,
        E164 = 95,
        PhoneCode = "95",
        Currency = "Kyat",
        LanguageCodes = "my"
      });
      // FIPS "WA" differs from Iso2 "NA" in both letters.
      countries.Add(new Country
      {
        ID = 145,
        Name = "Namibia",
        Iso2 = "NA",
        Iso3 = "NAM",
        TopLevelDomain = "na",
        FIPS = "WA",
        IsoNumeric = 516,
        GeoNameId = 3355338,
        E164 = 264,
        PhoneCode = "264",
        Currency = "Dollar",
        LanguageCodes = "en-NA,af,de,hz,naq"
      });
      // The language code "na" has the same letters as Namibia's Iso2 "NA" in the record before;
      // values from different properties must not be compared.
      countries.Add(new Country
      {
        ID = 146,
        Name = "Nauru",
        Iso2 = "NR",
        Iso3 = "NRU",
        TopLevelDomain = "nr",
        FIPS = "NR",
        IsoNumeric = 520,
        GeoNameId = 2110425,
        E164 = 674,
        PhoneCode = "674",
        Currency = "Dollar",
        LanguageCodes = "na,en-NR"
      });
      countries.Add(new Country
      {
        ID = 147,
        Name = "Nepal",
        Iso2 = "NP",
        Iso3 = "NPL",
        TopLevelDomain = "np",
        FIPS = "NP",
        IsoNumeric = 524,
        GeoNameId = 1282988,
        E164 = 977,
        PhoneCode = "977",
        Currency = "Rupee",
        LanguageCodes = "ne,en"
      });
      countries.Add(new Country
      {
        ID = 148,
        Name = "Netherlands",
        Iso2 = "NL",
        Iso3 = "NLD",
        TopLevelDomain = "nl",
        FIPS = "NL",
        IsoNumeric = 528,
        GeoNameId = 2750405,
        E164 = 31,
        PhoneCode = "31",
        Currency = "Euro",
        LanguageCodes = "nl-NL,fy-NL"
      });
      // GeoNameId is null here, so the property is nullable and any caller reading it must handle
      // a missing value before using it as a number. E164 599 is repeated for Curacao (ID 53).
      countries.Add(new Country
      {
        ID = 149,
        Name = "Netherlands Antilles",
        Iso2 = "AN",
        Iso3 = "ANT",
        TopLevelDomain = "an",
        FIPS = "NT",
        IsoNumeric = 530,
        GeoNameId = null,
        E164 = 599,
        PhoneCode = "599",
        Currency = "Guilder",
        LanguageCodes = "nl-AN,en,es"
      });
      countries.Add(new Country
      {
        ID = 150,
        Name = "New Caledonia",
        Iso2 = "NC",
        Iso3 = "NCL",
        TopLevelDomain = "nc",
        FIPS = "NC",
        IsoNumeric = 540,
        GeoNameId = 2139685,
        E164 = 687,
        PhoneCode = "687",
        Currency = "Franc",
        LanguageCodes = "fr-NC"
      });
      countries.Add(new Country
      {
        ID = 151,
        Name = "New Zealand",
        Iso2 = "NZ",
        Iso3 = "NZL",
        TopLevelDomain = "nz",
        FIPS = "NZ",
        IsoNumeric = 554,
        GeoNameId = 2186224,
        E164 = 64,
        PhoneCode = "64",
        Currency = "Dollar",
        LanguageCodes = "en-NZ,mi"
      });
      // FIPS "NU" is Niue's Iso2 (ID 155).
      countries.Add(new Country
      {
        ID = 152,
        Name = "Nicaragua",
        Iso2 = "NI",
        Iso3 = "NIC",
        TopLevelDomain = "ni",
        FIPS = "NU",
        IsoNumeric = 558,
        GeoNameId = 3617476,
        E164 = 505,
        PhoneCode = "505",
        Currency = "Cordoba",
        LanguageCodes = "es-NI,en"
      });
      // FIPS "NG" is Nigeria's Iso2, the next record.
      countries.Add(new Country
      {
        ID = 153,
        Name = "Niger",
        Iso2 = "NE",
        Iso3 = "NER",
        TopLevelDomain = "ne",
        FIPS = "NG",
        IsoNumeric = 562,
        GeoNameId = 2440476,
        E164 = 227,
        PhoneCode = "227",
        Currency = "Franc",
        LanguageCodes = "fr-NE,ha,kr,dje"
      });
      // FIPS "NI" is Nicaragua's Iso2. With Niger, Nicaragua and Niue this closes a cycle: Niger's
      // FIPS names Nigeria, Nigeria's names Nicaragua, Nicaragua's names Niue, and Niue's names
      // Niger.
      countries.Add(new Country
      {
        ID = 154,
        Name = "Nigeria",
        Iso2 = "NG",
        Iso3 = "NGA",
        TopLevelDomain = "ng",
        FIPS = "NI",
        IsoNumeric = 566,
        GeoNameId = 2328926,
        E164 = 234,
        PhoneCode = "234",
        Currency = "Naira",
        LanguageCodes = "en-NG,ha,yo,ig,ff"
      });
      // FIPS "NE" is Niger's Iso2 (ID 153), the last link of that cycle.
      countries.Add(new Country
      {
        ID = 155,
        Name = "Niue",
        Iso2 = "NU",
        Iso3 = "NIU",
        TopLevelDomain = "nu",
        FIPS = "NE",
        IsoNumeric = 570,
        GeoNameId = 4036232,
        E164 = 683,
        PhoneCode = "683",
        Currency = "Dollar",
        LanguageCodes = "niu,en-NU"
      });
      // FIPS "KN" is the Iso2 of Saint Kitts and Nevis (ID 180).
      countries.Add(new Country
      {
        ID = 156,
        Name = "North Korea",
        Iso2 = "KP",
        Iso3 = "PRK",
        TopLevelDomain = "kp",
        FIPS = "KN",
        IsoNumeric = 408,
        GeoNameId = 1873107,
        E164 = 850,
        PhoneCode = "850",
        Currency = "Won",
        LanguageCodes = "ko-KP"
      });
      // FIPS "CQ"; PhoneCode "1-670" uses the hyphen form with prefix 1.
      countries.Add(new Country
      {
        ID = 157,
        Name = "Northern Mariana Islands",
        Iso2 = "MP",
        Iso3 = "MNP",
        TopLevelDomain = "mp",
        FIPS = "CQ",
        IsoNumeric = 580,
        GeoNameId = 4041468,
        E164 = 1,
        PhoneCode = "1-670",
        Currency = "Dollar",
        LanguageCodes = "fil,tl,zh,ch-MP,en-MP"
      });
      // E164 47 and PhoneCode "47" are repeated for Svalbard and Jan Mayen (ID 206).
      countries.Add(new Country
      {
        ID = 158,
        Name = "Norway",
        Iso2 = "NO",
        Iso3 = "NOR",
        TopLevelDomain = "no",
        FIPS = "NO",
        IsoNumeric = 578,
        GeoNameId = 3144096,
        E164 = 47,
        PhoneCode = "47",
        Currency = "Krone",
        LanguageCodes = "no,nb,nn,se,fi"
      });
      // FIPS "MU" is Mauritius's Iso2 (ID 133).
      countries.Add(new Country
      {
        ID = 159,
        Name = "Oman",
        Iso2 = "OM",
        Iso3 = "OMN",
        TopLevelDomain = "om",
        FIPS = "MU",
        IsoNumeric = 512,
        GeoNameId = 286963,
        E164 = 968,
        PhoneCode = "968",
        Currency = "Rial",
        LanguageCodes = "ar-OM,en,bal,ur"
      });
      countries.Add(new Country
      {
        ID = 160,
        Name = "Pakistan",
        Iso2 = "PK",
        Iso3 = "PAK",
        TopLevelDomain = "pk",
        FIPS = "PK",
        IsoNumeric = 586,
        GeoNameId = 1168579,
        E164 = 92,
        PhoneCode = "92",
        Currency = "Rupee",
        LanguageCodes = "ur-PK,en-PK,pa,sd,ps,brh"
      });
      // FIPS "PS" is Palestine's Iso2, the next record.
      countries.Add(new Country
      {
        ID = 161,
        Name = "Palau",
        Iso2 = "PW",
        Iso3 = "PLW",
        TopLevelDomain = "pw",
        FIPS = "PS",
        IsoNumeric = 585,
        GeoNameId = 1559582,
        E164 = 680,
        PhoneCode = "680",
        Currency = "Dollar",
        LanguageCodes = "pau,sov,en-PW,tox,ja,fil,zh"
      });
      // FIPS "WE" shares no letter with Iso2 "PS".
      countries.Add(new Country
      {
        ID = 162,
        Name = "Palestine",
        Iso2 = "PS",
        Iso3 = "PSE",
        TopLevelDomain = "ps",
        FIPS = "WE",
        IsoNumeric = 275,
        GeoNameId = 6254930,
        E164 = 970,
        PhoneCode = "970",
        Currency = "Shekel",
        LanguageCodes = "ar-PS"
      });
      // FIPS "PM" is the Iso2 of Saint Pierre and Miquelon (ID 183), and Iso2 "PA" is Paraguay's
      // FIPS (ID 165).
      countries.Add(new Country
      {
        ID = 163,
        Name = "Panama",
        Iso2 = "PA",
        Iso3 = "PAN",
        TopLevelDomain = "pa",
        FIPS = "PM",
        IsoNumeric = 591,
        GeoNameId = 3703430,
        E164 = 507,
        PhoneCode = "507",
        Currency = "Balboa",
        LanguageCodes = "es-PA,en"
      });
      // FIPS "PP" differs from Iso2 "PG".
      countries.Add(new Country
      {
        ID = 164,
        Name = "Papua New Guinea",
        Iso2 = "PG",
        Iso3 = "PNG",
        TopLevelDomain = "pg",
        FIPS = "PP",
        IsoNumeric = 598,
        GeoNameId = 2088628,
        E164 = 675,
        PhoneCode = "675",
        Currency = "Kina",
        LanguageCodes = "en-PG,ho,meu,tpi"
      });
      // FIPS "PA" is Panama's Iso2 (ID 163).
      countries.Add(new Country
      {
        ID = 165,
        Name = "Paraguay",
        Iso2 = "PY",
        Iso3 = "PRY",
        TopLevelDomain = "py",
        FIPS = "PA",
        IsoNumeric = 600,
        GeoNameId = 3437598,
        E164 = 595,
        PhoneCode = "595",
        Currency = "Guarani",
        LanguageCodes = "es-PY,gn"
      });
      countries.Add(new Country
      {
        ID = 166,
        Name = "Peru",
        Iso2 = "PE",
        Iso3 = "PER",
        TopLevelDomain = "pe",
        FIPS = "PE",
        IsoNumeric = 604,
        GeoNameId = 3932488,
        E164 = 51,
        PhoneCode = "51",
        Currency = "Sol",
        LanguageCodes = "es-PE,qu,ay"
      });
      // FIPS "RP" differs from Iso2 "PH" in both letters.
      countries.Add(new Country
      {
        ID = 167,
        Name = "Philippines",
        Iso2 = "PH",
        Iso3 = "PHL",
        TopLevelDomain = "ph",
        FIPS = "RP",
        IsoNumeric = 608,
        GeoNameId = 1694008,
        E164 = 63,
        PhoneCode = "63",
        Currency = "Peso",
        LanguageCodes = "tl,en-PH,fil"
      });
      // E164 64 and PhoneCode "64" are repeated for New Zealand (ID 151). FIPS "PC".
      countries.Add(new Country
      {
        ID = 168,
        Name = "Pitcairn",
        Iso2 = "PN",
        Iso3 = "PCN",
        TopLevelDomain = "pn",
        FIPS = "PC",
        IsoNumeric = 612,
        GeoNameId = 4030699,
        E164 = 64,
        PhoneCode = "64",
        Currency = "Dollar",
        LanguageCodes = "en-PN"
      });
      countries.Add(new Country
      {
        ID = 169,
        Name = "Poland",
        Iso2 = "PL",
        Iso3 = "POL",
        TopLevelDomain = "pl",
        FIPS = "PL",
        IsoNumeric = 616,
        GeoNameId = 798544,
        E164 = 48,
        PhoneCode = "48",
        Currency = "Zloty",
        LanguageCodes = "pl"
      });
      // FIPS "PO" differs from Iso2 "PT".
      countries.Add(new Country
      {
        ID = 170,
        Name = "Portugal",
        Iso2 = "PT",
        Iso3 = "PRT",
        TopLevelDomain = "pt",
        FIPS = "PO",
        IsoNumeric = 620,
        GeoNameId = 2264397,
        E164 = 351,
        PhoneCode = "351",
        Currency = "Euro",
        LanguageCodes = "pt-PT,mwl"
      });
      // PhoneCode lists two prefixes, "1-787" and "1-939", separated by comma and space, as in the
      // Dominican Republic record.
      countries.Add(new Country
      {
        ID = 171,
        Name = "Puerto Rico",
        Iso2 = "PR",
        Iso3 = "PRI",
        TopLevelDomain = "pr",
        FIPS = "RQ",
        IsoNumeric = 630,
        GeoNameId = 4566966,
        E164 = 1,
        PhoneCode = "1-787, 1-939",
        Currency = "Dollar",
        LanguageCodes = "en-PR,es-PR"
      });
      countries.Add(new Country
      {
        ID = 172,
        Name = "Qatar",
        Iso2 = "QA",
        Iso3 = "QAT",
        TopLevelDomain = "qa",
        FIPS = "QA",
        IsoNumeric = 634,
        GeoNameId = 289688,
        E164 = 974,
        PhoneCode = "974",
        Currency = "Rial",
        LanguageCodes = "ar-QA,es"
      });
      countries.Add(new Country
      {
        ID = 173,
        Name = "Republic of the Congo",
        Iso2 = "CG",
        Iso3 = "COG",
        TopLevelDomain = "cg",
        FIPS = "CF",
        IsoNumeric = 178,
        GeoNameId = 2260494,
        E164 = 242,
        PhoneCode = "242",
        Currency = "Franc",
        LanguageCodes = "fr-CG,kg,ln-CG"
      });
      // E164 262 is repeated for Mayotte (ID 134); a first-match search on it returns Mayotte.
      countries.Add(new Country
      {
        ID = 174,
        Name = "Reunion",
        Iso2 = "RE",
        Iso3 = "REU",
        TopLevelDomain = "re",
        FIPS = "RE",
        IsoNumeric = 638,
        GeoNameId = 935317,
        E164 = 262,
        PhoneCode = "262",
        Currency = "Euro",
        LanguageCodes = "fr-RE"
      });
      countries.Add(new Country
      {
        ID = 175,
        Name = "Romania",
        Iso2 = "RO",
        Iso3 = "ROU",
        TopLevelDomain = "ro",
        FIPS = "RO",
        IsoNumeric = 642,
        GeoNameId = 798549,
        E164 = 40,
        PhoneCode = "40",
        Currency = "Leu",
        LanguageCodes = "ro,hu,rom"
      });
      // FIPS "RS" is Serbia's Iso2 (ID 190). E164 7 is shared with Kazakhstan.
      countries.Add(new Country
      {
        ID = 176,
        Name = "Russia",
        Iso2 = "RU",
        Iso3 = "RUS",
        TopLevelDomain = "ru",
        FIPS = "RS",
        IsoNumeric = 643,
        GeoNameId = 2017370,
        E164 = 7,
        PhoneCode = "7",
        Currency = "Ruble",
        LanguageCodes = "ru,tt,xal,cau,ady,kv,ce,tyv,cv,udm,tut,mns,bua,myv,mdf,chm,ba,inh,tut,kbd,krc,ava,sah,nog"
      });
      // GeoNameId 49518 has five digits, so its length is no guide to validity.
      countries.Add(new Country
      {
        ID = 177,
        Name = "Rwanda",
        Iso2 = "RW",
        Iso3 = "RWA",
        TopLevelDomain = "rw",
        FIPS = "RW",
        IsoNumeric = 646,
        GeoNameId = 49518,
        E164 = 250,
        PhoneCode = "250",
        Currency = "Franc",
        LanguageCodes = "rw,en-RW,fr-RW,sw"
      });
      // TopLevelDomain "gp" is not the lower-cased Iso2 "bl", and it is repeated for Saint Martin
      // (ID 182), so TopLevelDomain is neither derivable from Iso2 nor unique.
      countries.Add(new Country
      {
        ID = 178,
        Name = "Saint Barthelemy",
        Iso2 = "BL",
        Iso3 = "BLM",
        TopLevelDomain = "gp",
        FIPS = "TB",
        IsoNumeric = 652,
        GeoNameId = 3578476,
        E164 = 590,
        PhoneCode = "590",
        Currency = "Euro",
        LanguageCodes = "fr"
      });
      countries.Add(new Country
      {
        ID = 179,
        Name = "Saint Helena",
        Iso2 = "SH",
        Iso3 = "SHN",
        TopLevelDomain = "sh",
        FIPS = "SH",
        IsoNumeric = 654,
        GeoNameId = 3370751,
        E164 = 290,
        PhoneCode = "290",
        Currency = "Pound",
        LanguageCodes = "en-SH"
      });
      // FIPS "SC" is Seychelles' Iso2 (ID 191).
      countries.Add(new Country
      {
        ID = 180,
        Name = "Saint Kitts and Nevis",
        Iso2 = "KN",
        Iso3 = "KNA",
        TopLevelDomain = "kn",
        FIPS = "SC",
        IsoNumeric = 659,
        GeoNameId = 3575174,
        E164 = 1,
        PhoneCode = "1-869",
        Currency = "Dollar",
        LanguageCodes = "en-KN"
      });
      // FIPS "ST" is the Iso2 of Sao Tome and Principe (ID 187).
      countries.Add(new Country
      {
        ID = 181,
        Name = "Saint Lucia",
        Iso2 = "LC",
        Iso3 = "LCA",
        TopLevelDomain = "lc",
        FIPS = "ST",
        IsoNumeric = 662,
        GeoNameId = 3576468,
        E164 = 1,
        PhoneCode = "1-758",
        Currency = "Dollar",
        LanguageCodes = "en-LC"
      });
      // TopLevelDomain "gp" and E164 590 both repeat Saint Barthelemy's values, so a first-match
      // search on either returns ID 178.
      countries.Add(new Country
      {
        ID = 182,
        Name = "Saint Martin",
        Iso2 = "MF",
        Iso3 = "MAF",
        TopLevelDomain = "gp",
        FIPS = "RN",
        IsoNumeric = 663,
        GeoNameId = 3578421,
        E164 = 590,
        PhoneCode = "590",
        Currency = "Euro",
        LanguageCodes = "fr"
      });
      // FIPS "SB" is Solomon Islands' Iso2 (ID 197).
      countries.Add(new Country
      {
        ID = 183,
        Name = "Saint Pierre and Miquelon",
        Iso2 = "PM",
        Iso3 = "SPM",
        TopLevelDomain = "pm",
        FIPS = "SB",
        IsoNumeric = 666,
        GeoNameId = 3424932,
        E164 = 508,
        PhoneCode = "508",
        Currency = "Euro",
        LanguageCodes = "fr-PM"
      });
      countries.Add(new Country
      {
        ID = 184,
        Name = "Saint Vincent and the Grenadines",
        Iso2 = "VC",
        Iso3 = "VCT",
        TopLevelDomain = "vc",
        FIPS = "VC",
        IsoNumeric = 670,
        GeoNameId = 3577815,
        E164 = 1,
        PhoneCode = "1-784",
        Currency = "Dollar",
        LanguageCodes = "en-VC,fr"
      });
      // IsoNumeric 882 is followed by San Marino's 674, another break in numeric order.
      countries.Add(new Country
      {
        ID = 185,
        Name = "Samoa",
        Iso2 = "WS",
        Iso3 = "WSM",
        TopLevelDomain = "ws",
        FIPS = "WS",
        IsoNumeric = 882,
        GeoNameId = 4034894,
        E164 = 685,
        PhoneCode = "685",
        Currency = "Tala",
        LanguageCodes = "sm,en-WS"
      });
      countries.Add(new Country
      {
        ID = 186,
        Name = "San Marino",
        Iso2 = "SM",
        Iso3 = "SMR",
        TopLevelDomain = "sm",
        FIPS = "SM",
        IsoNumeric = 674,
        GeoNameId = 3168068,
        E164 = 378,
        PhoneCode = "378",
        Currency = "Euro",
        LanguageCodes = "it-SM"
      });
      // FIPS "TP" differs from Iso2 "ST".
      countries.Add(new Country
      {
        ID = 187,
        Name = "Sao Tome and Principe",
        Iso2 = "ST",
        Iso3 = "STP",
        TopLevelDomain = "st",
        FIPS = "TP",
        IsoNumeric = 678,
        GeoNameId = 2410758,
        E164 = 239,
        PhoneCode = "239",
        Currency = "Dobra",
        LanguageCodes = "pt-ST"
      });
      countries.Add(new Country
      {
        ID = 188,
        Name = "Saudi Arabia",
        Iso2 = "SA",
        Iso3 = "SAU",
        TopLevelDomain = "sa",
        FIPS = "SA",
        IsoNumeric = 682,
        GeoNameId = 102358,
        E164 = 966,
        PhoneCode = "966",
        Currency = "Rial",
        LanguageCodes = "ar-SA"
      });
      // FIPS "SG" is Singapore's Iso2, and Singapore's FIPS "SN" is Senegal's Iso2: the two
      // records swap codes between the properties.
      countries.Add(new Country
      {
        ID = 189,
        Name = "Senegal",
        Iso2 = "SN",
        Iso3 = "SEN",
        TopLevelDomain = "sn",
        FIPS = "SG",
        IsoNumeric = 686,
        GeoNameId = 2245662,
        E164 = 221,
        PhoneCode = "221",
        Currency = "Franc",
        LanguageCodes = "fr-SN,wo,fuc,mnk"
      });
      // FIPS "RI" differs from Iso2 "RS".
      countries.Add(new Country
      {
        ID = 190,
        Name = "Serbia",
        Iso2 = "RS",
        Iso3 = "SRB",
        TopLevelDomain = "rs",
        FIPS = "RI",
        IsoNumeric = 688,
        GeoNameId = 6290252,
        E164 = 381,
        PhoneCode = "381",
        Currency = "Dinar",
        LanguageCodes = "sr,hu,bs,rom"
      });
      // FIPS "SE" is Sweden's Iso2 (ID 208).
      countries.Add(new Country
      {
        ID = 191,
        Name = "Seychelles",
        Iso2 = "SC",
        Iso3 = "SYC",
        TopLevelDomain = "sc",
        FIPS = "SE",
        IsoNumeric = 690,
        GeoNameId = 241170,
        E164 = 248,
        PhoneCode = "248",
        Currency = "Rupee",
        LanguageCodes = "en-SC,fr-SC"
      });
      countries.Add(new Country
      {
        ID = 192,
        Name = "Sierra Leone",
        Iso2 = "SL",
        Iso3 = "SLE",
        TopLevelDomain = "sl",
        FIPS = "SL",
        IsoNumeric = 694,
        GeoNameId = 2403846,
        E164 = 232,
        PhoneCode = "232",
        Currency = "Leone",
        LanguageCodes = "en-SL,men,tem"
      });
      countries.Add(new Country
      {
        ID = 193,
        Name = "Singapore",
        Iso2 = "SG",
        Iso3 = "SGP",
        TopLevelDomain = "sg",
        FIPS = "SN",
        IsoNumeric = 702,
        GeoNameId = 1880251,
        E164 = 65,
        PhoneCode = "65",
        Currency = "Dollar",
        LanguageCodes = "cmn,en-SG,ms-SG,ta-SG,zh-SG"
      });
      // Another E164 1 record, "1-721", and another "Guilder", so neither prefix nor Currency sets
      // it apart. FIPS "NN".
      countries.Add(new Country
      {
        ID = 194,
        Name = "Sint Maarten",
        Iso2 = "SX",
        Iso3 = "SXM",
        TopLevelDomain = "sx",
        FIPS = "NN",
        IsoNumeric = 534,
        GeoNameId = 7609695,
        E164 = 1,
        PhoneCode = "1-721",
        Currency = "Guilder",
        LanguageCodes = "nl,en"
      });
      // FIPS "LO" shares no letter with Iso2 "SK".
      countries.Add(new Country
      {
        ID = 195,
        Name = "Slovakia",
        Iso2 = "SK",
        Iso3 = "SVK",
        TopLevelDomain = "sk",
        FIPS = "LO",
        IsoNumeric = 703,
        GeoNameId = 3057568,
        E164 = 421,
        PhoneCode = "421",
        Currency = "Euro",
        LanguageCodes = "sk,hu"
      });
      countries.Add(new Country
      {
        ID = 196,
        Name = "Slovenia",
        Iso2 = "SI",
        Iso3 = "SVN",
        TopLevelDomain = "si",
        FIPS = "SI",
        IsoNumeric = 705,
        GeoNameId = 3190538,
        E164 = 386,
        PhoneCode = "386",
        Currency = "Euro",
        LanguageCodes = "sl,sh"
      });
      // FIPS "BP"; IsoNumeric 90 has two digits and would show as 090 when padded to three.
      countries.Add(new Country
      {
        ID = 197,
        Name = "Solomon Islands",
        Iso2 = "SB",
        Iso3 = "SLB",
        TopLevelDomain = "sb",
        FIPS = "BP",
        IsoNumeric = 90,
        GeoNameId = 2103350,
        E164 = 677,
        PhoneCode = "677",
        Currency = "Dollar",
        LanguageCodes = "en-SB,tpi"
      });
      countries.Add(new Country
      {
        ID = 198,
        Name = "Somalia",
        Iso2 = "SO",
        Iso3 = "SOM",
        TopLevelDomain = "so",
        FIPS = "SO",
        IsoNumeric = 706,
        GeoNameId = 51537,
        E164 = 252,
        PhoneCode = "252",
        Currency = "Shilling",
        LanguageCodes = "so-SO,ar-SO,it,en-SO"
      });
      // FIPS "SF"; Iso2 "ZA" is Zambia's FIPS (ID 239). Eleven language codes, most without a
      // region suffix.
      countries.Add(new Country
      {
        ID = 199,
        Name = "South Africa",
        Iso2 = "ZA",
        Iso3 = "ZAF",
        TopLevelDomain = "za",
        FIPS = "SF",
        IsoNumeric = 710,
        GeoNameId = 953987,
        E164 = 27,
        PhoneCode = "27",
        Currency = "Rand",
        LanguageCodes = "zu,xh,af,nso,en-ZA,tn,st,ts,ss,ve,nr"
      });
      // FIPS "KS" differs from Iso2 "KR".
      countries.Add(new Country
      {
        ID = 200,
        Name = "South Korea",
        Iso2 = "KR",
        Iso3 = "KOR",
        TopLevelDomain = "kr",
        FIPS = "KS",
        IsoNumeric = 410,
        GeoNameId = 1835841,
        E164 = 82,
        PhoneCode = "82",
        Currency = "Won",
        LanguageCodes = "ko-KR,en"
      });
      // FIPS "OD" shares no letter with Iso2 "SS". LanguageCodes is the single bare code "en", so
      // a split yields one element.
      countries.Add(new Country
      {
        ID = 201,
        Name = "South Sudan",
        Iso2 = "SS",
        Iso3 = "SSD",
        TopLevelDomain = "ss",
        FIPS = "OD",
        IsoNumeric = 728,
        GeoNameId = 7909807,
        E164 = 211,
        PhoneCode = "211",
        Currency = "Pound",
        LanguageCodes = "en"
      });
      // FIPS "SP" differs from Iso2 "ES".
      countries.Add(new Country
      {
        ID = 202,
        Name = "Spain",
        Iso2 = "ES",
        Iso3 = "ESP",
        TopLevelDomain = "es",
        FIPS = "SP",
        IsoNumeric = 724,
        GeoNameId = 2510769,
        E164 = 34,
        PhoneCode = "34",
        Currency = "Euro",
        LanguageCodes = "es-ES,ca,gl,eu,oc"
      });
      // FIPS "CE" shares no letter with Iso2 "LK"; IsoNumeric 144.
      countries.Add(new Country
      {
        ID = 203,
        Name = "Sri Lanka",
        Iso2 = "LK",
        Iso3 = "LKA",
        TopLevelDomain = "lk",
        FIPS = "CE",
        IsoNumeric = 144,
        GeoNameId = 1227603,
        E164 = 94,
        PhoneCode = "94",
        Currency = "Rupee",
        LanguageCodes = "si,ta,en"
      });
      // FIPS "SU" differs from Iso2 "SD".
      countries.Add(new Country
      {
        ID = 204,
        Name = "Sudan",
        Iso2 = "SD",
        Iso3 = "SDN",
        TopLevelDomain = "sd",
        FIPS = "SU",
        IsoNumeric = 729,
        GeoNameId = 366755,
        E164 = 249,
        PhoneCode = "249",
        Currency = "Pound",
        LanguageCodes = "ar-SD,en,fia"
      });
      // FIPS "NS" differs from Iso2 "SR".
      countries.Add(new Country
      {
        ID = 205,
        Name = "Suriname",
        Iso2 = "SR",
        Iso3 = "SUR",
        TopLevelDomain = "sr",
        FIPS = "NS",
        IsoNumeric = 740,
        GeoNameId = 3382998,
        E164 = 597,
        PhoneCode = "597",
        Currency = "Dollar",
        LanguageCodes = "nl-SR,en,srn,hns,jv"
      });
      // FIPS "SV" is El Salvador's Iso2 (ID 64). E164 47 repeats Norway's.
      countries.Add(new Country
      {
        ID = 206,
        Name = "Svalbard and Jan Mayen",
        Iso2 = "SJ",
        Iso3 = "SJM",
        TopLevelDomain = "sj",
        FIPS = "SV",
        IsoNumeric = 744,
        GeoNameId = 607072,
        E164 = 47,
        PhoneCode = "47",
        Currency = "Krone",
        LanguageCodes = "no,ru"
      });
      // FIPS "WZ"; Iso2 "SZ" is Switzerland's FIPS (ID 209).
      countries.Add(new Country
      {
        ID = 207,
        Name = "Swaziland",
        Iso2 = "SZ",
        Iso3 = "SWZ",
        TopLevelDomain = "sz",
        FIPS = "WZ",
        IsoNumeric = 748,
        GeoNameId = 934841,
        E164 = 268,
        PhoneCode = "268",
        Currency = "Lilangeni",
        LanguageCodes = "en-SZ,ss-SZ"
      });
      // FIPS "SW" differs from Iso2 "SE", which is Seychelles' FIPS.
      countries.Add(new Country
      {
        ID = 208,
        Name = "Sweden",
        Iso2 = "SE",
        Iso3 = "SWE",
        TopLevelDomain = "se",
        FIPS = "SW",
        IsoNumeric = 752,
        GeoNameId = 2661886,
        E164 = 46,
        PhoneCode = "46",
        Currency = "Krona",
        LanguageCodes = "sv-SE,se,sma,fi-SE"
      });
      // FIPS "SZ" is Swaziland's Iso2, while Iso2 "CH" is China's FIPS.
      countries.Add(new Country
      {
        ID = 209,
        Name = "Switzerland",
        Iso2 = "CH",
        Iso3 = "CHE",
        TopLevelDomain = "ch",
        FIPS = "SZ",
        IsoNumeric = 756,
        GeoNameId = 2658434,
        E164 = 41,
        PhoneCode = "41",
        Currency = "Franc",
        LanguageCodes = "de-CH,fr-CH,it-CH,rm"
      });
      countries.Add(new Country
      {
        ID = 210,
        Name = "Syria",
        Iso2 = "SY",
        Iso3 = "SYR",
        TopLevelDomain = "sy",
        FIPS = "SY",
        IsoNumeric = 760,
        GeoNameId = 163843,
        E164 = 963,
        PhoneCode = "963",
        Currency = "Pound",
        LanguageCodes = "ar-SY,ku,hy,arc,fr,en"
      });
      // IsoNumeric 158 with ID 211 shows again that the two numbers are unrelated.
      countries.Add(new Country
      {
        ID = 211,
        Name = "Taiwan",
        Iso2 = "TW",
        Iso3 = "TWN",
        TopLevelDomain = "tw",
        FIPS = "TW",
        IsoNumeric = 158,
        GeoNameId = 1668284,
        E164 = 886,
        PhoneCode = "886",
        Currency = "Dollar",
        LanguageCodes = "zh-TW,zh,nan,hak"
      });
      // FIPS "TI" differs from Iso2 "TJ".
      countries.Add(new Country
      {
        ID = 212,
        Name = "Tajikistan",
        Iso2 = "TJ",
        Iso3 = "TJK",
        TopLevelDomain = "tj",
        FIPS = "TI",
        IsoNumeric = 762,
        GeoNameId = 1220409,
        E164 = 992,
        PhoneCode = "992",
        Currency = "Somoni",
        LanguageCodes = "tg,ru"
      });
      countries.Add(new Country
      {
        ID = 213,
        Name = "Tanzania",
        Iso2 = "TZ",
        Iso3 = "TZA",
        TopLevelDomain = "tz",
        FIPS = "TZ",
        IsoNumeric = 834,
        GeoNameId = 149590,
        E164 = 255,
        PhoneCode = "255",
        Currency = "Shilling",
        LanguageCodes = "sw-TZ,en,ar"
      });
      countries.Add(new Country
      {
        ID = 214,
        Name = "Thailand",
        Iso2 = "TH",
        Iso3 = "THA",
        TopLevelDomain = "th",
        FIPS = "TH",
        IsoNumeric = 764,
        GeoNameId = 1605651,
        E164 = 66,
        PhoneCode = "66",
        Currency = "Baht",
        LanguageCodes = "th,en"
      });
      // FIPS "TO" is Tonga's Iso2 (ID 217).
      countries.Add(new Country
      {
        ID = 215,
        Name = "Togo",
        Iso2 = "TG",
        Iso3 = "TGO",
        TopLevelDomain = "tg",
        FIPS = "TO",
        IsoNumeric = 768,
        GeoNameId = 2363686,
        E164 = 228,
        PhoneCode = "228",
        Currency = "Franc",
        LanguageCodes = "fr-TG,ee,hna,kbp,dag,ha"
      });
      // FIPS "TL" is East Timor's Iso2 (ID 61), and Iso2 "TK" is the FIPS of Turks and Caicos
      // Islands (ID 222).
      countries.Add(new Country
      {
        ID = 216,
        Name = "Tokelau",
        Iso2 = "TK",
        Iso3 = "TKL",
        TopLevelDomain = "tk",
        FIPS = "TL",
        IsoNumeric = 772,
        GeoNameId = 4031074,
        E164 = 690,
        PhoneCode = "690",
        Currency = "Dollar",
        LanguageCodes = "tkl,en-TK"
      });
      // Currency "Pa'anga" contains an apostrophe, so any code that embeds Currency in quoted text
      // must escape it. FIPS "TN" is Tunisia's Iso2.
      countries.Add(new Country
      {
        ID = 217,
        Name = "Tonga",
        Iso2 = "TO",
        Iso3 = "TON",
        TopLevelDomain = "to",
        FIPS = "TN",
        IsoNumeric = 776,
        GeoNameId = 4032283,
        E164 = 676,
        PhoneCode = "676",
        Currency = "Pa'anga",
        LanguageCodes = "to,en-TO"
      });
      // FIPS "TD" is Chad's Iso2 (ID 42); PhoneCode "1-868" uses the hyphen form.
      countries.Add(new Country
      {
        ID = 218,
        Name = "Trinidad and Tobago",
        Iso2 = "TT",
        Iso3 = "TTO",
        TopLevelDomain = "tt",
        FIPS = "TD",
        IsoNumeric = 780,
        GeoNameId = 3573591,
        E164 = 1,
        PhoneCode = "1-868",
        Currency = "Dollar",
        LanguageCodes = "en-TT,hns,fr,es,zh"
      });
      // FIPS "TS" differs from Iso2 "TN".
      countries.Add(new Country
      {
        ID = 219,
        Name = "Tunisia",
        Iso2 = "TN",
        Iso3 = "TUN",
        TopLevelDomain = "tn",
        FIPS = "TS",
        IsoNumeric = 788,
        GeoNameId = 2464461,
        E164 = 216,
        PhoneCode = "216",
        Currency = "Dinar",
        LanguageCodes = "ar-TN,fr"
      });
      // FIPS "TU" differs from Iso2 "TR".
      countries.Add(new Country
      {
        ID = 220,
        Name = "Turkey",
        Iso2 = "TR",
        Iso3 = "TUR",
        TopLevelDomain = "tr",
        FIPS = "TU",
        IsoNumeric = 792,
        GeoNameId = 298795,
        E164 = 90,
        PhoneCode = "90",
        Currency = "Lira",
        LanguageCodes = "tr-TR,ku,diq,az,av"
      });
      // FIPS "TX" differs from Iso2 "TM".
      countries.Add(new Country
      {
        ID = 221,
        Name = "Turkmenistan",
        Iso2 = "TM",
        Iso3 = "TKM",
        TopLevelDomain = "tm",
        FIPS = "TX",
        IsoNumeric = 795,
        GeoNameId = 1218197,
        E164 = 993,
        PhoneCode = "993",
        Currency = "Manat",
        LanguageCodes = "tk,ru,uz"
      });
      // FIPS "TK" is Tokelau's Iso2 (ID 216).
      countries.Add(new Country
      {
        ID = 222,
        Name = "Turks and Caicos Islands",
        Iso2 = "TC",
        Iso3 = "TCA",
        TopLevelDomain = "tc",
        FIPS = "TK",
        IsoNumeric = 796,
        GeoNameId = 3576916,
        E164 = 1,
        PhoneCode = "1-649",
        Currency = "Dollar",
        LanguageCodes = "en-TC"
      });
      countries.Add(new Country
      {
        ID = 223,
        Name = "Tuvalu",
        Iso2 = "TV",
        Iso3 = "TUV",
        TopLevelDomain = "tv",
        FIPS = "TV",
        IsoNumeric = 798,
        GeoNameId = 2110297,
        E164 = 688,
        PhoneCode = "688",
        Currency = "Dollar",
        LanguageCodes = "tvl,en,sm,gil"
      });
      // Name starts with "U." and contains a period, and FIPS "VQ" differs from Iso2 "VI", which
      // is the British Virgin Islands' FIPS.
      countries.Add(new Country
      {
        ID = 224,
        Name = "U.S. Virgin Islands",
        Iso2 = "VI",
        Iso3 = "VIR",
        TopLevelDomain = "vi",
        FIPS = "VQ",
        IsoNumeric = 850,
        GeoNameId = 4796775,
        E164 = 1,
        PhoneCode = "1-340",
        Currency = "Dollar",
        LanguageCodes = "en-VI"
      });
      countries.Add(new Country
      {
        ID = 225,
        Name = "Uganda",
        Iso2 = "UG",
        Iso3 = "UGA",
        TopLevelDomain = "ug",
        FIPS = "UG",
        IsoNumeric = 800,
        GeoNameId = 226074,
        E164 = 256,
        PhoneCode = "256",
        Currency = "Shilling",
        LanguageCodes = "en-UG,lg,sw,ar"
      });
      // FIPS "UP" differs from Iso2 "UA".
      countries.Add(new Country
      {
        ID = 226,
        Name = "Ukraine",
        Iso2 = "UA",
        Iso3 = "UKR",
        TopLevelDomain = "ua",
        FIPS = "UP",
        IsoNumeric = 804,
        GeoNameId = 690791,
        E164 = 380,
        PhoneCode = "380",
        Currency = "Hryvnia",
        LanguageCodes = "uk,ru-UA,rom,pl,hu"
      });
      countries.Add(new Country
      {
        ID = 227,
        Name = "United Arab Emirates",
        Iso2 = "AE",
        Iso3 = "ARE",
        TopLevelDomain = "ae",
        FIPS = "AE",
        IsoNumeric = 784,
        GeoNameId = 290557,
        E164 = 971,
        PhoneCode = "971",
        Currency = "Dirham",
        LanguageCodes = "ar-AE,fa,en,hi,ur"
      });
      // TopLevelDomain "uk" is not the lower-cased Iso2 "gb", and FIPS "UK" differs from Iso2
      // "GB". E164 44 is shared with three other records, and PhoneCode here is the bare "44".
      countries.Add(new Country
      {
        ID = 228,
        Name = "United Kingdom",
        Iso2 = "GB",
        Iso3 = "GBR",
        TopLevelDomain = "uk",
        FIPS = "UK",
        IsoNumeric = 826,
        GeoNameId = 2635167,
        E164 = 44,
        PhoneCode = "44",
        Currency = "Pound",
        LanguageCodes = "en-GB,cy-GB,gd"
      });
      // PhoneCode "1" and E164 1 match Canada (ID 38) exactly, so only the code properties or ID
      // tell the two apart.
      countries.Add(new Country
      {
        ID = 229,
        Name = "United States",
        Iso2 = "US",
        Iso3 = "USA",
        TopLevelDomain = "us",
        FIPS = "US",
        IsoNumeric = 840,
        GeoNameId = 6252001,
        E164 = 1,
        PhoneCode = "1",
        Currency = "Dollar",
        LanguageCodes = "en-US,es-US,haw,fr"
      });
      countries.Add(new Country
      {
        ID = 230,
        Name = "Uruguay",
        Iso2 = "UY",
        Iso3 = "URY",
        TopLevelDomain = "uy",
        FIPS = "UY",
        IsoNumeric = 858,
        GeoNameId = 3439705,
        E164 = 598,
        PhoneCode = "598",
        Currency = "Peso",
        LanguageCodes = "es-UY"
      });
      countries.Add(new Country
      {
        ID = 231,
        Name = "Uzbekistan",
        Iso2 = "UZ",
        Iso3 = "UZB",
        TopLevelDomain = "uz",
        FIPS = "UZ",
        IsoNumeric = 860,
        GeoNameId = 1512440,
        E164 = 998,
        PhoneCode = "998",
        Currency = "Som",
        LanguageCodes = "uz,ru,tg"
      });
      // FIPS "NH" shares no letter with Iso2 "VU".
      countries.Add(new Country
      {
        ID = 232,
        Name = "Vanuatu",
        Iso2 = "VU",
        Iso3 = "VUT",
        TopLevelDomain = "vu",
        FIPS = "NH",
        IsoNumeric = 548,
        GeoNameId = 2134431,
        E164 = 678,
        PhoneCode = "678",
        Currency = "Vatu",
        LanguageCodes = "bi,en-VU,fr-VU"
      });
      countries.Add(new Country
      {
        ID = 233,
        Name = "Vatican",
        Iso2 = "VA",
        Iso3 = "VAT",
        TopLevelDomain = "va",
        FIPS = "VT",
        IsoNumeric = 336,
        GeoNameId = 3164670,
        E164 = 39,
        PhoneCode = "379",
        Currency = "Euro",
        LanguageCodes = "la,it,fr"
      });
      countries.Add(new Country
      {
        ID = 234,
        Name = "Venezuela",
        Iso2 = "VE",
        Iso3 = "VEN",
        TopLevelDomain = "ve",
        FIPS = "VE",
        IsoNumeric = 862,
        GeoNameId = 3625428,
        E164 = 58,
        PhoneCode = "58",
        Currency = "Bolivar",
        LanguageCodes = "es-VE"
      });
      // FIPS "VM" differs from Iso2 "VN".
      countries.Add(new Country
      {
        ID = 235,
        Name = "Vietnam",
        Iso2 = "VN",
        Iso3 = "VNM",
        TopLevelDomain = "vn",
        FIPS = "VM",
        IsoNumeric = 704,
        GeoNameId = 1562822,
        E164 = 84,
        PhoneCode = "84",
        Currency = "Dong",
        LanguageCodes = "vi,en,fr,zh,km"
      });
      countries.Add(new Country
      {
        ID = 236,
        Name = "Wallis and Futuna",
        Iso2 = "WF",
        Iso3 = "WLF",
        TopLevelDomain = "wf",
        FIPS = "WF",
        IsoNumeric = 876,
        GeoNameId = 4034749,
        E164 = 681,
        PhoneCode = "681",
        Currency = "Franc",
        LanguageCodes = "wls,fud,fr-WF"
      });
      // FIPS "WI" differs from Iso2 "EH". E164 212 repeats Morocco's.
      countries.Add(new Country
      {
        ID = 237,
        Name = "Western Sahara",
        Iso2 = "EH",
        Iso3 = "ESH",
        TopLevelDomain = "eh",
        FIPS = "WI",
        IsoNumeric = 732,
        GeoNameId = 2461445,
        E164 = 212,
        PhoneCode = "212",
        Currency = "Dirham",
        LanguageCodes = "ar,mey"
      });
      // FIPS "YM" differs from Iso2 "YE".
      countries.Add(new Country
      {
        ID = 238,
        Name = "Yemen",
        Iso2 = "YE",
        Iso3 = "YEM",
        TopLevelDomain = "ye",
        FIPS = "YM",
        IsoNumeric = 887,
        GeoNameId = 69543,
        E164 = 967,
        PhoneCode = "967",
        Currency = "Rial",
        LanguageCodes = "ar-YE"
      });
      // FIPS "ZA" is South Africa's Iso2 (ID 199).
      countries.Add(new Country
      {
        ID = 239,
        Name = "Zambia",
        Iso2 = "ZM",
        Iso3 = "ZMB",
        TopLevelDomain = "zm",
        FIPS = "ZA",
        IsoNumeric = 894,
        GeoNameId = 895949,
        E164 = 260,
        PhoneCode = "260",
        Currency = "Kwacha",
        LanguageCodes = "en-ZM,bem,loz,lun,lue,ny,toi"
      });
      // Last record, ID 240, so valid IDs for GetCountry run from 1 to 240.
      countries.Add(new Country
      {
        ID = 240,
        Name = "Zimbabwe",
        Iso2 = "ZW",
        Iso3 = "ZWE",
        TopLevelDomain = "zw",
        FIPS = "ZI",
        IsoNumeric = 716,
        GeoNameId = 878675,
        E164 = 263,
        PhoneCode = "263",
        Currency = "Dollar",
        LanguageCodes = "en-ZW,sn,nr,nd"
      });

      // The only write to Countries. From here on it refers to this same list for as long as the
      // type is loaded, and the local list is not touched again.
      Countries = countries;
    }

    /// <summary>
    /// Returns the stored sequence itself rather than a copy, so every call hands back the same
    /// object and enumerates the 240 records in insertion order, ID 1 to 240. Callers that need
    /// Count or indexing must materialize it, for example with ToList, which does create a separate
    /// list.
    /// </summary>
    public static IEnumerable<Country> GetAllCountries()
    {
      return Countries;
    }

    /// <summary>
    /// Finds a record by linear scan of the shared table. It returns the first record whose ID
    /// equals the argument, or default(Country) when none does, as for 0, negative values or 241.
    /// GetCountry(240) compares all 240 records before it returns, while GetCountry(1) stops at the
    /// first.
    /// </summary>
    public static Country GetCountry(int id)
    {
      // FirstOrDefault walks the list in insertion order and stops at the first match; since IDs
      // run 1 to 240 without repeats, there is at most one match.
      return Countries.FirstOrDefault(e => e.ID == id);
    }
  }
}
