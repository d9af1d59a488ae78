/*
 * Holds shared constants for the app: push notification settings and tag prefixes, API tokens and
 * addresses, theme colors, contact links, format strings, image resource names, API query values
 * and API response codes. Every member is a compile-time const except SubscriptionTags and the two
 * payload templates. Const values are copied into each calling assembly at compile time, so any
 * project that uses them has to be rebuilt after a change. SubscriptionTags is the only shared
 * state. Anyone can read it, but only code in this assembly can replace it. It starts as an empty
 * array rather than null, so callers can enumerate it before anything assigns it.
 */
using System;

namespace MibeNor.Classes.Static
{
    public static class Constants
    {
        #region Notifications

        // Azure Notification Hub
        public const string NotificationChannelId = "MibeNorAppChannelId";
        /// <summary>
        /// The channel id and channel name are kept as separate values: the id identifies the
        /// channel, and the name is the readable label.
        /// </summary>
        public const string NotificationChannelName = "MibeNorAppChannel";
        public const string NotificationHubName = "MibeNorNotificationService";
        /// <summary>
        /// The semicolon-separated Endpoint, SharedAccessKeyName and SharedAccessKey pairs are read
        /// together as one connection string, so all three must stay in this exact key=value form.
        /// </summary>
        public const string ListenConnectionString = "Endpoint=sb://examplenamespace.servicebus.windows.net/;SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=<SHARED_ACCESS_KEY>";

        // Tags

        public static string[] SubscriptionTags { get; internal set; } = new string[0];

        /// <summary>
        /// A prefix that ends in an underscore is joined with a value to build a tag, so
        /// CustomerCodeTag followed by "123" gives "CustomerCode_123". Town and Points are prefixes
        /// too, even though their names lack the Tag suffix.
        /// </summary>
        public const string CustomerCodeTag = "CustomerCode_";
        /// <summary>
        /// These values have no trailing underscore, so each one is already a complete tag and is
        /// used as is.
        /// </summary>
        public const string GenderMaleTag = "Gender_MALE";
        public const string GenderFemaleTag = "Gender_FEMALE";
        public const string Town = "Town_";
        public const string Points = "Points_";
        public const string TypeCustomerTag = "Type_CUSTOMER";
        public const string TypeCompanyTag = "Type_COMPANY";
        /// <summary>
        /// The date of birth is split across three prefixes, so one birthday yields three tags,
        /// such as "DOBDate_" + day, "DOBMonth_" + month and "DOBYear_" + year.
        /// </summary>
        public const string DateOfBirthDateTag = "DOBDate_";
        public const string DateOfBirthMonthTag = "DOBMonth_";
        public const string DateOfBirthYearTag = "DOBYear_";
        /// <summary>
        /// The five age range tags are fixed complete strings. Which one applies to a customer is
        /// not decided here.
        /// </summary>
        public const string AgeRange25Tag = "AgeRange_25";
        public const string AgeRange35Tag = "AgeRange_35";
        public const string AgeRange45Tag = "AgeRange_45";
        public const string AgeRange55Tag = "AgeRange_55";
        public const string AgeRangeMoreTag = "AgeRange_MORE";


        // Notification Payload Messages
        public static string FCMTemplateBody = "{\"data\":{\"message\":\"$(messageParam)\"}}";
        /// <summary>
        /// The FCM template puts the text under data.message, and the APNs template puts it under
        /// aps.alert. In each, $(messageParam) is a Notification Hubs template expression that is
        /// filled from the property named messageParam at send time. These two are static fields,
        /// not const, so any code can reassign them.
        /// </summary>
        public static string APNTemplateBody = "{\"aps\":{\"alert\":\"$(messageParam)\"}}";

        // Notification Status
        public const string TokenRegistered = "TokenRegistered";
        /// <summary>
        /// These status strings are plain labels, so a sender and a receiver must use the same
        /// constant for a comparison to match.
        /// </summary>
        public const string TagsRegistered = "TagsRegistered";
        public const string ErrorRegistering = "ErrorRegistering";
        public const string ErrorUnregistering = "ErrorUnregistering";

        // Notification Requested Page
        public const string NotificationRequestedWebUrl = "NotificationRequestedWebUrl";
        /// <summary>
        /// These keys name the two kinds of requested navigation, a web address or an in-app page.
        /// </summary>
        public const string NotificationRequestedPage = "NotificationRequestedPage";

        #endregion

        #region Constants

        // Token for retrieving Data From 365 Server
        public const string Token = "<API_TOKEN>";
        /// <summary>
        /// These are alternatives to Token for demonstration builds. Only one should be in use at a
        /// time.
        /// </summary>
        public const string DemoMembers = "<DEMO_MEMBERS_API_TOKEN>"; // For In House Demonstration of Members Application
        public const string DemoModaPro = "<DEMO_MODA_PRO_API_TOKEN>"; // For In House Demonstration of MODA PRO

        public const string GarsalinWebAddress = "http://www.vendor.example/en/";

        /// <summary>
        /// The points and values pair up by number: 500 points gives 10, 750 gives 15 and 1000
        /// gives 20. They are stored as strings, so they must be parsed before any arithmetic.
        /// </summary>
        public const string Voucher1Points = "500";
        public const string Voucher2Points = "750";
        public const string Voucher3Points = "1000";
        public const string Voucher1Value = "10";
        public const string Voucher2Value = "15";
        public const string Voucher3Value = "20";
        #endregion

        #region Colors

        // Theme Colors
        public const string PrimaryColor = "#F37B2F";
        public const string SecondaryColor = "#FEE5D9";
        public const string ThirdColor = "#FCC4A5";
        public const string FourthColor = "#77726F";
        /// <summary>
        /// Eight hex digits follow the #AARRGGBB form. Here 0x88 is 136 of 255, about 53% opacity,
        /// applied to the same RGB as SecondaryColor.
        /// </summary>
        public const string BackgroundFadedColor = "#88FEE5D9";
        /// <summary>
        /// This is black at the same 0x88 alpha, for dimming overlays.
        /// </summary>
        public const string BackgroundBlackFadedColor = "#88000000";
        /// <summary>
        /// Here 0x99 is 153 of 255, about 60% opacity, applied to PrimaryColor's RGB.
        /// </summary>
        public const string ColoredCellFadedColor = "#99F37B2F";

        public const string BlackColor = "#000000";
        public const string WhiteColor = "#FFFFFF";

        /// <summary>
        /// ButtonTextColor has the same value as WhiteColor but is kept separate, so button text
        /// can be changed without changing other white elements.
        /// </summary>
        public const string ButtonTextColor = "#FFFFFF";
        public const string CorrectColor = "#329932";
        public const string IncorrectColor = "#FF3232";
        public const string InvoiceDividerColor = "#444341";
        public const string PointLabelColor = "#323232";

        #endregion

        #region Application Specific Constants

        // AppCenter Key (Android)
        internal const string AppCenterAndroidSecret = "<APPCENTER_ANDROID_SECRET>";
        // AppCenter Key (iOS)
        internal const string AppCenteriOSSecret = "<APPCENTER_IOS_SECRET>";
        // App Name
        public const string AppName = "MibeNor";
        // Database Filename
        public const string AppDatabase = "MibeNor.db3";
        // Default Customer Loyalty Factor
        internal const double CustomerDefaultLoyaltyFactor = 1.0;
        // Web Address
        public const string WebAddress = "https://www.retailer.example/";
        // Terms And Conditions Web Address
        internal const string TermsAndCondidtionsWebAdrress = "https://www.retailer.example/privacy-policy-cookie-restriction-mode/";
        // The Facebook Webpage to open when facebook button is clicked
        internal const string FacebookWeb = "https://www.facebook.com/examplestore/";
        // Instagram Webpage
        internal const string InstagramWeb = "https://www.instagram.com/examplestore/";
        // YouTube Webpage
        internal const string YouTubeWeb = "https://www.youtube.com/channel/UCexamplechannel0000000";
        // The Web Address
        public const string DisplayedWebAddress = "retailer.example";
        // The Facebook Webpage
        public const string DisplayedFacebookAddress = "retailer.example";
        // Instagram Webpage
        public const string DisplayedInstagramAddress = "retailer.example";
        // Telephone Number
        public const string Telephone = "+000 00000000";
        // Email Address
        public const string EmailAddress = "info@retailer.example";
        /// <summary>
        /// The Android variant is separate from EmailAddress so that each platform can be given its
        /// own value, even though both are the same now.
        /// </summary>
        public const string EmailAddressAndroid = "info@retailer.example";
        // Application Address To Open When Clicking On Facebook Button
        internal const string FacebookAppAddress = "fb://page/000000000000000";
        /// <summary>
        /// iOS takes the page id as a query parameter, while the Android address puts it in the
        /// path.
        /// </summary>
        internal const string FacebookAppAddressIos = "fb://page/?id=000000000000000";
        // Instagram
        internal const string InstagramAppAddress = "instagram://user?username=examplestore";
        // YouTube
        internal const string YoutubeAppAddress = "vnd.youtube://channel/UCexamplechannel0000000";
        // Extension to Open Calling
        public const string CallExtensionAndroid = "tel:+000 00000000";
        /// <summary>
        /// The Android form keeps the space from Telephone. The iOS form is a single unbroken digit
        /// string.
        /// </summary>
        public const string CallExtensionIos = "tel:+00000000000";
        // Select All On Focus Effect
        public const string SelectAllOnFocus = "_SelectAllOnFocus_";
        // Drop Shadow Effect
        public const string DropShadowEffect = "_ShadowEffectOnLabel_";
        // Main Currency Indicator
        internal const string CurencyIndicator = "€";
        // Price Format
        internal const string PRICE_FORMAT = "€{0:F2}";
        // Quantity Format
        internal const string QTY_FORMAT = "{0:F2}";
        // Date Format
        internal const string DATE_FORMAT = "dd/MM/yyyy";
        // Time Format
        internal const string TIME_FORMAT = "HH:mm";
        // Android Location Result Key
        public const string AndroidLocationResult = "android_location_result";
        #endregion

        #region Image Names

        // Image Extension
        public const string ImageExtension = ".jpg";
        // Image Names
        public const string ImageIcon = "icon";
        /// <summary>
        /// Image names are bare resource names with no folder or extension, so they must match the
        /// resource file names exactly.
        /// </summary>
        public const string ImageLogo = "logo";
        public const string ImageSplash = "splash";
        public const string ImageBackground = "background";
        public const string ImageArrow = "arrow";
        public const string InvoiceInfoBackground = "invoicebackground";
        public const string ImageRegisterBanner = "registerbanner";
        public const string ImageRadioUnchecked = "radiounchecked";
        public const string ImageRadioChecked = "radiochecked";
        public const string ImageRoundCheck = "roundcheck";
        public const string ImageBoxEmpty = "emptybox";
        public const string ImageBoxFill = "fillbox";
        public const string ImageMan = "man";
        public const string ImageWoman = "woman";
        public const string ImageKids = "kids";
        public const string ImageGarsalin = "garsalin";
        public const string ImageEdit = "edit";
        public const string ImageRefresh = "refresh";
        public const string ImageSave = "save";
        public const string ImageQrCode = "qrcode";
        public const string ImageProfile = "person";
        public const string ImageReceipt = "receipt";
        public const string ImageWeb = "web";
        public const string ImagePrivacy = "privacy";
        public const string ImageGps = "gps";
        public const string ImageEmail = "email";
        public const string ImageFacebook = "facebook";
        public const string ImageInstagram = "instagram";
        public const string ImageYoutube = "youtube";
        public const string ImagePinterest = "pinterest";
        public const string ImageLinkedin = "linkedin";
        public const string ImagePhone = "phone";
        public const string ImageLoading = "loading";
        public const string ImageLoadingWhite = "loadingwhite";
        public const string ImageError = "error";
        /// <summary>
        /// The name "dots" is the overflow menu icon, so its constant name and its file name
        /// differ.
        /// </summary>
        public const string ImageMenuOverload = "dots";
        public const string ImageLogout = "logout";
        public const string ImageInvoices = "invoices";

        #endregion

        #region Api Predicate Values

        /// <summary>
        /// Both base addresses end with a slash, so relative endpoint paths can be appended
        /// directly.
        /// </summary>
        public const string ApiUrl = "https://api.vendor.example/";
        public const string QrApiUrl = "https://chart.googleapis.com/";
        public const string AppCodeIn365 = "MIBENORLOYALTY";
        public const string ApiOnOfferMenIdentifier = "OFFERMEN";
        public const string ApiOnOfferWomenIdentifier = "OFFERWOMEN";
        public const string ApiOnOfferUnisexIdentifier = "OFFERUNISEX";
        public const string ApiOnOfferKidsIdentifier = "OFFERKIDS";
        /// <summary>
        /// This is the largest page size requested from the API. Larger result sets must be fetched
        /// in several pages.
        /// </summary>
        public const int ApiMaximumPageSize = 100;
        /// <summary>
        /// The API takes Y and N strings rather than booleans for this flag.
        /// </summary>
        public const string ApiOnlyCounted = "Y";
        public const string ApiNotOnlyCounted = "N";
        /// <summary>
        /// Gender is sent to the API as one letter, unlike the Gender_MALE and Gender_FEMALE
        /// notification tags.
        /// </summary>
        public const string ApiGenderMale = "M";
        public const string ApiGenderFemale = "F";
        public const string ApiActive = "active";
        public const string ApiECommerceOnly = "eCommerceOnly";
        public const string ApiPerson = "person";

        #endregion

        #region Api Response identifiers

        /// <summary>
        /// Response codes are strings, so they are compared with the response text as strings, not
        /// as numbers. Only "1" is named as success. Each other code has its own constant so that
        /// callers can branch on it.
        /// </summary>
        public const string ApiResponseSuccess = "1";
        public const string ApiResponse20 = "20";
        public const string ApiResponse120 = "120";
        public const string ApiResponse200 = "200";
        public const string ApiResponse300 = "300";
        public const string ApiResponse301 = "301";
        public const string ApiResponse302 = "302";
        public const string ApiResponse303 = "303";
        public const string ApiResponse304 = "304";
        public const string ApiResponse305 = "305";
        public const string ApiResponse306 = "306";
        public const string ApiResponse307 = "307";
        public const string ApiResponse308 = "308";
        public const string ApiResponse309 = "309";
        public const string ApiResponse310 = "310";
        public const string ApiResponse351 = "351";
        public const string ApiResponse500 = "500";

        #endregion
    }
}
