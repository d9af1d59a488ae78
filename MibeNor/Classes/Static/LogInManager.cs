/*
 * Handles sign-in against the user API and keeps the signed-in customer, partner user, loyalty
 * member types and offers caption in shared static fields. Each public call first checks
 * DeviceHelper.HasInternetConnection and then returns a LogInManagerResponse code. On API errors
 * the title and text go into ErrorHeader and ErrorMessage for the caller to show. Those two are
 * written only on errors, so they keep the last error after a later success.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MibeNor.Classes.ApiClasses;
using MibeNor.Classes.UserToolsResponses;
using MibeNor.Enums;
using MibeNor.Extensions;
using MibeNor.Helpers;
using MibeNor.Resources;

namespace MibeNor.Classes.Static
{
    static class LogInManager
    {
        #region Properties
        public static List<Store> AllStores;
        public static LoyaltyMember[] AllLoyaltyMembers;
        public static Customer Customer;
        public static B2B B2BUser;
        
        //not saved in Settings because of security reasons (in case someone could find tha path to .dll...)
        public static string OffersApiHeader;

        /// <summary>
        /// Repeats the stored-credential checks of the parameterless TryLogIn but leaves out the
        /// connection check.
        /// </summary>
        public static bool CanTryToLogIn => Settings.RememberMe && !string.IsNullOrWhiteSpace(Settings.UserName) && !string.IsNullOrWhiteSpace(Settings.Password);
        public static string ErrorHeader { get; private set; }
        public static string ErrorMessage { get; private set; }
        #endregion

        #region Public methods
        public static string GetToken()
        {
            return "BASE64ENCODEDAPITOKEN000".DecodeString();
        }

        /// <summary>
        /// The checks run in this order, so a device without a connection reports
        /// NoInternetConnection even when no credentials are stored; the stored password is decoded
        /// before it is sent.
        /// </summary>
        public static async Task<LogInManagerResponse> TryLogIn()
        {
            if (!DeviceHelper.HasInternetConnection)
                return LogInManagerResponse.NoInternetConnection;

            if (!Settings.RememberMe)
                return LogInManagerResponse.NoStoredCredentials;

            if (string.IsNullOrWhiteSpace(Settings.UserName) || string.IsNullOrWhiteSpace(Settings.Password))
                return LogInManagerResponse.UsernameAndOrPasswordEmpty;

            return await TryGetUser(Settings.UserName, Settings.Password.DecodeString());
        }

        public static async Task<LogInManagerResponse> TryLogIn(string userName, string password)
        {
            if (!DeviceHelper.HasInternetConnection)
                return LogInManagerResponse.NoInternetConnection;

            return await TryGetUser(userName, password);
        }

        public static async Task<LogInManagerResponse> TryGetAllLoyaltyMemberTypes()
        {
            if (!DeviceHelper.HasInternetConnection)
                return LogInManagerResponse.NoInternetConnection;

            var response = await UserTools.GetAllLoyaltyMemberTypes();

            if (!string.IsNullOrEmpty(response.ErrorContext))
            {
                ErrorHeader = response.ErrorTitle;
                ErrorMessage = response.ErrorContext;

                return LogInManagerResponse.ErrorFromApi;
            }

            AllLoyaltyMembers = response.ApiLoyaltyMembers;

            return LogInManagerResponse.Success;
        }
        #endregion

        #region Private methods
        private async static Task<LogInManagerResponse> TryGetUser(string userName, string password)
        {
            var response = await UserTools.TryLogIn(userName, password);

            // A null customer counts as failure, whatever the response's other fields hold.
            if (response.Customer == null)
            {
                ErrorHeader = response.ErrorTitle;
                ErrorMessage = response.ErrorContext;

                return LogInManagerResponse.ErrorFromApi;
            }

            // The activation check comes before the assignments, so an inactive account leaves
            // Customer and B2BUser as they were.
            if (response.Customer.B2BUser.AccountNotActivated)
                return LogInManagerResponse.AccountIsNotActivated;

            Customer = response.Customer.Customer;
            B2BUser = response.Customer.B2BUser;

            var helper = new ApiHelper();
            var udfRecords = await helper.GetAllUserDefinedFields();

            // If the field request fails, OffersApiHeader keeps any value from an earlier login.
            // If it succeeds but has no attribute_1 field applied to items and models, the
            // null-conditional gives null and the fallback below applies.
            if (udfRecords.ApiResponse.ResponseCode == Constants.ApiResponseSuccess)
            {
                OffersApiHeader = udfRecords.UserDefinedFields.FirstOrDefault(c => c.FieldCode == "attribute_1" && c.FieldAppliedTo == "items and models")?.FieldCaption;
            }

            // Falls back to the localized offers string, so a blank or missing API caption is
            // replaced after a successful login.
            if (string.IsNullOrWhiteSpace(OffersApiHeader))
                OffersApiHeader = AppStrings.Offers;
            
            return LogInManagerResponse.Success;
        }
        #endregion
    }
}
