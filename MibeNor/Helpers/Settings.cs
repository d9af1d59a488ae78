/*
 * Persists login credentials, language choice, phone validation state and the image base URL
 * through the cross-platform settings plugin. Each property reads and writes CrossSettings.Current
 * directly under a key equal to its own name, so values survive app restarts. Renaming a property
 * changes its key and loses access to previously saved data. Getters fall back to an empty string,
 * false, 2 or the minimum date when nothing is stored.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using System;
using System.Collections.Generic;

namespace MibeNor.Helpers
{
    static class Settings
    {
        private static ISettings AppSettings
        {
            get
            {
                return CrossSettings.Current;
            }
        }

        /// <summary>
        /// Clears saved credentials by storing empty values rather than deleting the keys, so the
        /// getters then return empty strings and false.
        /// </summary>
        public static void ResetLoginCredentials()
        {
            UserName = "";
            Password = "";
            RememberMe = false;
        }

        #region Setting Constants

        public static string UserName
        {
            get
            {
                return AppSettings.GetValueOrDefault(nameof(UserName), string.Empty);
            }
            set
            {
                AppSettings.AddOrUpdateValue(nameof(UserName), value);
            }
        }

        public static string Password
        {
            get
            {
                return AppSettings.GetValueOrDefault(nameof(Password), string.Empty);
            }
            set
            {
                AppSettings.AddOrUpdateValue(nameof(Password), value);
            }
        }

        public static bool RememberMe
        {
            get
            {
                return AppSettings.GetValueOrDefault(nameof(RememberMe), false);
            }

            set
            {
                AppSettings.AddOrUpdateValue(nameof(RememberMe), value);
            }
        }

        public static int CommunicationLanguageId
        {
            get
            {
                // Defaults to 2 when no language has been saved.
                return AppSettings.GetValueOrDefault(nameof(CommunicationLanguageId), 2);
            }

            set
            {
                AppSettings.AddOrUpdateValue(nameof(CommunicationLanguageId), value);
            }
        }

        public static string ValidationCode
        {
            get
            {
                return AppSettings.GetValueOrDefault(nameof(ValidationCode), string.Empty);
            }

            set
            {
                AppSettings.AddOrUpdateValue(nameof(ValidationCode), value);
            }
        }

        public static string ValidationPhone
        {
            get
            {
                return AppSettings.GetValueOrDefault(nameof(ValidationPhone), string.Empty);
            }

            set
            {
                AppSettings.AddOrUpdateValue(nameof(ValidationPhone), value);
            }
        }
        public static DateTime ValidationCodeCreatedTime
        {
            get
            {
                // When unset this returns default(DateTime), the minimum date value.
                return AppSettings.GetValueOrDefault(nameof(ValidationCodeCreatedTime), default(DateTime));
            }

            set
            {
                AppSettings.AddOrUpdateValue(nameof(ValidationCodeCreatedTime), value);
            }
        }
        public static bool ValidationCodeWasSentSuccessfully
        {
            get
            {
                // False until a send result has been stored.
                return AppSettings.GetValueOrDefault(nameof(ValidationCodeWasSentSuccessfully), false);
            }

            set
            {
                AppSettings.AddOrUpdateValue(nameof(ValidationCodeWasSentSuccessfully), value);
            }
        }
        public static string ImagesUrl
        {
            get
            {
                // Empty until an image base URL is stored.
                return AppSettings.GetValueOrDefault(nameof(ImagesUrl), string.Empty);
            }

            set
            {
                AppSettings.AddOrUpdateValue(nameof(ImagesUrl), value);
            }
        }

        #endregion Setting Constants
    }
}
