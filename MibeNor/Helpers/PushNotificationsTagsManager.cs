/*
 * Registers the device for push notification tags that describe the logged-in customer. The token
 * comes from the database, or else from the platform notification service, in which case it is
 * also saved. The tag list is then built into the shared Constants.SubscriptionTags array and
 * handed to the platform manager on a background task. The single instance is created on first
 * access, and Dispose clears it so the next access builds a fresh one.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MibeNor.Classes.Static;
using MibeNor.Interfaces;
using Xamarin.Forms;

namespace MibeNor.Helpers
{
    internal class PushNotificationsTagsManager : IDisposable
    {
        private static PushNotificationsTagsManager instance;

        public static PushNotificationsTagsManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PushNotificationsTagsManager();
                }
                return instance;
            }
        }

        private PushNotificationsTagsManager()
        {
        }

        public async Task RegisterToPushNotificationsTags()
        {
            INotificationManager manager = DependencyService.Get<INotificationManager>();
            string token = await GetNotificationsToken();
            if (string.IsNullOrWhiteSpace(token))
            {
                token = manager.GetRegistrationToken();
                // When neither the database nor the platform supplies a token, nothing is
                // registered.
                if (string.IsNullOrWhiteSpace(token)) return;
                await DBHelper.Instance.AddToken(token);
            }

            // Must run before the registration below, which reads the tags this call writes to
            // Constants.SubscriptionTags.
            SetupCustomerTags();
            await Task.Run(() =>
            {
                manager.RegisterToNewTags(token, Constants.SubscriptionTags);
            });
        }

        private async Task<string> GetNotificationsToken()
        {
            return (await DBHelper.Instance.GetToken())?.Key;
        }

        private void SetupCustomerTags()
        {
            var tags = new List<string>();
            tags.Add($"{Constants.CustomerCodeTag}{LogInManager.Customer.CustomerCode365}");

            // Compares the upper-cased API gender value, and anything other than the male value is
            // tagged female.
            if (LogInManager.Customer.GenderApiValue.ToUpper() == Constants.ApiGenderMale) tags.Add(Constants.GenderMaleTag);
            else tags.Add(Constants.GenderFemaleTag);

            tags.Add($"{Constants.Town}{LogInManager.Customer.Town.ToUpper()}");

            var pointsAvailable = "";
            // Points tiers are: up to 300 is blue, 301 to 600 is silver, 601 and above is gold.
            // For example, a balance of 450 adds the Points prefix followed by SILVER.
            if (LogInManager.Customer.PointsBalance <= 300) pointsAvailable = "blue";
            else if (LogInManager.Customer.PointsBalance <= 600) pointsAvailable = "silver";
            else if (LogInManager.Customer.PointsBalance >= 601) pointsAvailable = "gold";
            tags.Add($"{Constants.Points}{pointsAvailable.ToUpper()}");

            if (!LogInManager.Customer.IsCompany) tags.Add(Constants.TypeCustomerTag);
            else tags.Add(Constants.TypeCompanyTag);

            // Date-of-birth and age tags are added only when the stored value parses as a date.
            if (DateTime.TryParse(LogInManager.Customer.DateOfBirthApiValue, out DateTime dateOfBirth))
            {
                tags.Add($"{Constants.DateOfBirthDateTag}{dateOfBirth.Day}");
                tags.Add($"{Constants.DateOfBirthMonthTag}{dateOfBirth.Month}");
                tags.Add($"{Constants.DateOfBirthYearTag}{dateOfBirth.Year}");

                // Age counts calendar years only. Someone born late in a year and checked early in
                // the year 25 years later counts as 25, even before the birthday has passed.
                var age = DateTime.Now.Date.Year - dateOfBirth.Date.Year;
                if (age <= 25) tags.Add(Constants.AgeRange25Tag);
                else if (age <= 35) tags.Add(Constants.AgeRange35Tag);
                else if (age <= 45) tags.Add(Constants.AgeRange45Tag);
                else if (age <= 55) tags.Add(Constants.AgeRange55Tag);
                else tags.Add(Constants.AgeRangeMoreTag);
            }
            Constants.SubscriptionTags = tags.ToArray();
        }

        public void Dispose()
        {
            instance = null;
        }
    }
}
