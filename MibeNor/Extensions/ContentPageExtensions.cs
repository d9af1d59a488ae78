/*
 * Page-level helpers shared by content pages: alert dialogs with default titles and buttons, a
 * popup progress indicator, login response handling, navigation stack trimming, store loading and
 * runtime permission requests. The alert helpers build on each other: ShowNoInternet, the login
 * handler and the permission rationale all go through ShowErrorMessage. ShowErrorMessage falls
 * back to the app's default title only when the title is null. Progress state is kept nowhere but
 * the popup stack, where pages of type MyProgressBar are found by searching.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Rg.Plugins.Popup.Services;
using MibeNor.Classes.Static;
using MibeNor.Enums;
using MibeNor.Resources;
using MibeNor.Views.PopupViews;
using Xamarin.Forms;

namespace MibeNor.Extensions
{
    internal static class ContentPageExtensions
    {
        /// <summary>
        /// Only the no-internet and API error responses show anything, and every other response
        /// returns silently. The API error shows the message and header that LogInManager holds at
        /// that moment.
        /// </summary>
        public static async Task ManageBaseLogInManagerResponse(this ContentPage page, LogInManagerResponse response)
        {
            if (response == LogInManagerResponse.NoInternetConnection)
            {
                await page.ShowNoInternet();
                return;
            }

            if (response == LogInManagerResponse.ErrorFromApi)
            {
                await page.ShowErrorMessage(LogInManager.ErrorMessage, LogInManager.ErrorHeader);
            }
        }

        public static async Task ShowProgressBar(this ContentPage page, bool visible, bool showLabel = false, string indicator = null)
        {
            var popupPageStack = PopupNavigation.Instance;
            // Looks up an existing progress popup by exact type, so a subclass of MyProgressBar
            // would not match.
            MyProgressBar alreadyActiveProgressBar = (MyProgressBar)popupPageStack.PopupStack.ToList().FindAll(c => c.GetType() == typeof(MyProgressBar)).FirstOrDefault();
            if (visible)
            {
                // Showing is skipped when a progress popup is already up, so repeated calls never
                // stack popups.
                if (alreadyActiveProgressBar == null)
                {
                    if (string.IsNullOrWhiteSpace(indicator)) await popupPageStack.PushAsync(new MyProgressBar(showLabel));
                    else await popupPageStack.PushAsync(new MyProgressBar(showLabel, indicator));
                }
            }
            else
            {
                if (alreadyActiveProgressBar != null)
                {
                    // Removes every progress popup, not only the first. The ToList copy lets pages
                    // be removed while the loop runs.
                    foreach (var pop in popupPageStack.PopupStack.ToList().FindAll(c => c.GetType() == typeof(MyProgressBar)))
                    {
                        await popupPageStack.RemovePageAsync(pop);
                    }
                }
            }
        }

        public static async Task ShowErrorMessage(this ContentPage page, string message, string title = null)
        {
            if (title == null) await page.DisplayAlert(AppStrings.Ooops, message, AppStrings.OK);
            else await page.DisplayAlert(title, message, AppStrings.OK);
        }

        public static async Task<bool> ShowAlertWithResponse(this ContentPage page, string message, string title = null, string accept = null, string decline = null)
        {
            // Each missing argument falls back to a default string. The result is true when the
            // accept button is pressed.
            if (title == null) title = AppStrings.Ooops;
            if (accept == null) accept = AppStrings.Yes;
            if (decline == null) decline = AppStrings.No;
            return await page.DisplayAlert(title, message, accept, decline);
        }

        public static async Task ShowNoInternet(this ContentPage page)
        {
            await page.ShowErrorMessage(AppStrings.ConnectWithInternet, AppStrings.NoInternet);
        }

        public static void MoveToRoot(this ContentPage page)
        {
            var navigation = page.Navigation;
            var pagesTillRoot = navigation.NavigationStack;
            // Re-reads index 0 after each removal, removing the bottom page until this page sits
            // at the bottom as the root.
            while (pagesTillRoot[0] != page)
            {
                navigation.RemovePage(pagesTillRoot[0]);
            }
        }

        public static async Task GetAllStores(this ContentPage page)
        {
            var allStoreResponse = await UserTools.GetAllStores();
            // A null store list leaves the cached LogInManager.AllStores unchanged.
            if (allStoreResponse.ApiStores == null) return;

            LogInManager.AllStores = allStoreResponse.ApiStores;
        }

        public static async Task<PermissionStatus> RequestPermision(this ContentPage page, Permission permission)
        {
            try
            {
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(permission);
                // An already granted permission returns at once with no dialog. Otherwise a
                // rationale is shown first when the platform asks for one. The request result then
                // replaces the status, but only if the result contains this permission.
                if (status != PermissionStatus.Granted)
                {
                    if (await CrossPermissions.Current.ShouldShowRequestPermissionRationaleAsync(permission))
                    {
                        GetRequestMassages(permission, out string header, out string context);
                        await page.ShowErrorMessage(context, header);
                    }

                    var results = await CrossPermissions.Current.RequestPermissionsAsync(permission);

                    if (results.ContainsKey(permission)) status = results[permission];
                }
                return status;
            }
            catch { }
            // Reached only when a permission call above threw.
            return PermissionStatus.Unknown;
        }

        private static void GetRequestMassages(Permission permission, out string header, out string context)
        {
            // Only Location has texts, so other permissions get an empty header and message. An
            // empty header is not null, so the rationale dialog shows a blank title instead of the
            // default one.
            header = "";
            context = "";

            if (permission == Permission.Location)
            {
                header = AppStrings.LocationAccess;
                context = AppStrings.ShowYouTheNearestShop;
            }
        }
    }
}
