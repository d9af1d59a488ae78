/*
 * Holds app-wide device facts and layout sizes as static properties that Init fills once at
 * startup. Init detects the platform and screen size, then runs database setup, platform device
 * and localization setup, a connectivity listener and the size calculations in a fixed order,
 * because the size step reads the display object that device setup resolves. Most layout values
 * are fractions of ViewMaxWidth, so they stay zero until Init has run. After startup, an event
 * handler keeps HasInternetConnection current, and other code checks it before network calls.
 */
using System;
using Xamarin.Forms;
using XLabs.Platform.Device;
using XLabs.Ioc;
using MibeNor.Resources;
using MibeNor.Helpers;
using MibeNor.Interfaces;
using MibeNor.Extensions;
using Plugin.Connectivity;

namespace MibeNor.Classes.Static
{
    static class DeviceHelper
    {
        #region Properties
        public static IDevice MyDevice { get; private set; }
        public static bool IsAndroid { get; private set; }
        public static bool IsiOS { get; private set; }
        public static bool IsiPhoneX { get; private set; }

        /// <summary>
        /// Raw screen size in physical pixels, unlike ViewMaxWidth and ViewMaxHeight, which are in
        /// scaled units.
        /// </summary>
        public static double WidthPhysicalPixels { get; private set; }
        public static double HeightPhysicalPixels { get; private set; }

        public static GridLength OffersWidthSpacing { get; private set; }
        public static GridLength OffersHalfWidthSpacing { get; private set; }
        public static GridLength OffersPictureOutlineDifference { get; private set; }
        public static GridLength OffersInfoTotalWidth { get; private set; }
        public static double OffersPictureOutlineWidth { get; private set; }
        public static DateTime MinimumSystemDate { get; private set; }
        public static bool HasInternetConnection { get; private set; }

        public static int ViewMaxWidth { get; private set; }
        public static int ViewMaxHeight { get; private set; }

        /// <summary>
        /// These are computed on each read from ViewMaxWidth; with a width of 360 the QR side is
        /// 252, the logo 108 and the invoice QR 144.
        /// </summary>
        public static double QrWidthAndHeight => ViewMaxWidth * 0.7;
        public static double GarsalinLogoWidth => ViewMaxWidth * 0.3;
        public static double InvoiceQrWidthAndHeight => ViewMaxWidth * 0.4;

        public static double ButtonsMaxWidth => ViewMaxWidth * 0.6;
        public static double ViewWidthTo8Percent => ViewMaxWidth * 0.08;
        public static double ViewWidthTo5Percent => ViewMaxWidth * 0.05;

        public static GridLength QrGridLengthSpacing { get; private set; }
        public static GridLength QrGridLengthWidthAndHeight { get; private set; }

        public static Thickness CellWithColoredBackgroundMargin { get; private set; }
        public static Thickness CellWithNoColoredBackgroundMargin { get; private set; }
        #endregion

        #region Public and private methods
        public static void Init()
        {
            IsAndroid = Device.RuntimePlatform == Device.Android;
            IsiOS = Device.RuntimePlatform == Device.iOS;
            // Must come after the IsiOS assignment, since IsIphoneX returns false whenever IsiOS
            // is still false.
            IsiPhoneX = IsIphoneX();

            WidthPhysicalPixels = Device.Info.PixelScreenSize.Width;
            HeightPhysicalPixels = Device.Info.PixelScreenSize.Height;

            // Set to the first of January of the year a hundred years before the current one.
            MinimumSystemDate = new DateTime(DateTime.Now.Year - 100, 1, 1);

            // InitDatabase is async void, so it returns at its first await and the next steps run
            // without waiting for the database; Constants.SubscriptionTags may therefore be filled
            // only after Init has returned.
            InitDatabase();
            // InitDevice has to run before InitViewSizes, which reads MyDevice.Display.
            InitDevice();
            InitLocalization();
            InitInternetConnectionListener();
            InitViewSizes();
        }

        async static void InitDatabase()
        {
            DBHelper db = DBHelper.Instance;
            await db.Init();

            //init list with device's tags
            Constants.SubscriptionTags = await db.GetAllRegisteredTagsAsStringArray();
        }

        static void InitDevice()
        {
            DependencyService.Get<IInitialize>().InitDevice();
            MyDevice = Resolver.Resolve<IDevice>();
        }

        static void InitLocalization()
        {
            // On any other platform the culture of AppStrings is left unchanged.
            if (IsAndroid || IsiOS)
            {
                var ci = DependencyService.Get<ILocalize>().GetCurrentCultureInfo();

                AppStrings.Culture = ci;
                DependencyService.Get<ILocalize>().SetLocale(ci);
            }
        }

        static void InitInternetConnectionListener()
        {
            // Seeds the flag with the current state, because the handler only updates it on later
            // changes.
            HasInternetConnection = CrossConnectivity.Current.IsConnected;
            CrossConnectivity.Current.ConnectivityChanged += Current_ConnectivityChanged;
        }

        private static void InitViewSizes()
        {
            var display = MyDevice.Display;

            // Converts to scaled units by dividing by the scale and truncating to int; a
            // 1080-pixel-wide display at scale 3 gives 360.
            ViewMaxWidth = (int)(display.Width / display.Scale);
            ViewMaxHeight = (int)(display.Height / display.Scale);

            // With a width of 360, the coloured-background margin is 18 on every side, and the
            // other margin is 18 left and right with 28.8 top and bottom.
            CellWithColoredBackgroundMargin = new Thickness(ViewMaxWidth * 0.05);
            CellWithNoColoredBackgroundMargin = new Thickness(ViewMaxWidth * 0.05, ViewMaxWidth * 0.08);

            // Both start from the width minus a 10 percent margin: 360 gives 324, so the spacing
            // is 48.6 and the QR cell 226.8.
            QrGridLengthSpacing = new GridLength((ViewMaxWidth - ViewMaxWidth * 0.1) * 0.15);
            QrGridLengthWidthAndHeight = new GridLength((ViewMaxWidth - ViewMaxWidth * 0.1) * 0.7);

            // The double converts implicitly to an absolute GridLength; a width of 360 gives 18,
            // and the half spacing is 9.
            OffersWidthSpacing = ViewMaxWidth * 0.05;
            OffersHalfWidthSpacing = OffersWidthSpacing.Value / 2;

            OffersPictureOutlineWidth = ViewMaxWidth * 0.35;
            // The picture column is 40 percent of the width and the outline 35 percent, so half
            // the gap falls on each side: 9 for a width of 360.
            OffersPictureOutlineDifference = (ViewMaxWidth * 0.4 - OffersPictureOutlineWidth) / 2;

            // The info column gets what remains after two outer spacings, three outline
            // differences and one outline: 360 - 36 - 27 - 126 = 171.
            OffersInfoTotalWidth = ViewMaxWidth - OffersWidthSpacing.Value * 2 - OffersPictureOutlineDifference.Value * 3 - OffersPictureOutlineWidth;
        }

        public static string ConstructImageUrl(string code)
        {
            // Joins the image base URL, the code and a .jpg extension, with no encoding of the
            // code.
            return Settings.ImagesUrl + "/" + code + ".jpg";
        }
        #endregion

        #region Event handlers
        private static void Current_ConnectivityChanged(object sender, Plugin.Connectivity.Abstractions.ConnectivityChangedEventArgs e)
        {
            HasInternetConnection = e.IsConnected;
        }
        #endregion

        #region Assistant private methods
        /// <summary>
        /// Compares the physical pixel size with exact values for each scaling factor, using a
        /// 0.001 tolerance because the values are doubles. A 1125 by 2436 screen at scale 3 returns
        /// true, while a size not listed or a non-iOS device returns false.
        /// </summary>
        static bool IsIphoneX()
        {
            if (IsiOS)
            {
                if (Math.Abs(Device.Info.ScalingFactor - 2) < 0.001)
                {
                    if (Math.Abs(Device.Info.PixelScreenSize.Width - 828) < 0.001)
                        if (Math.Abs(Device.Info.PixelScreenSize.Height - 1792) < 0.001)
                            return true;
                }
                else if (Math.Abs(Device.Info.ScalingFactor - 3) < 0.001)
                {
                    if (Math.Abs(Device.Info.PixelScreenSize.Width - 1125) < 0.001)
                        if (Math.Abs(Device.Info.PixelScreenSize.Height - 2436) < 0.001)
                            return true;

                    if (Math.Abs(Device.Info.PixelScreenSize.Width - 1242) < 0.001)
                        if (Math.Abs(Device.Info.PixelScreenSize.Height - 2688) < 0.001)
                            return true;
                }
            }

            return false;
        }
        #endregion
    }
}
