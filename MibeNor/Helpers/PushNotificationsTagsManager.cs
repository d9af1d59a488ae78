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
                // The instance is created lazily on first read with no lock, so two threads
                // reading it at once could each build one.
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
            // A token stored earlier is reused; only when none is stored is the platform asked for
            // one, which is then persisted.
            string token = await GetNotificationsToken();
            if (string.IsNullOrWhiteSpace(token))
            {
                token = manager.GetRegistrationToken();
                // With no token from storage or platform, tagging is skipped entirely rather than
                // registering under an empty token.
                if (string.IsNullOrWhiteSpace(token)) return;
                await DBHelper.Instance.AddToken(token);
            }

            // Tags must be rebuilt before registering, because the registration reads them from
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
            tags.Add($"CustomerCode_{LogInManager.Customer.CustomerCode365}");

            // Any gender value other than "M" (case-insensitive), including an empty one, is
            // tagged as female.
            if (LogInManager.Customer.GenderApiValue.ToUpper() == "M") tags.Add($"Gender_MALE");
            else tags.Add($"Gender_FEMALE");

            tags.Add($"Town_{LogInManager.Customer.Town.ToUpper()}");

            var pointsAvailable = "";
            // Tiers: balance up to 300 is blue, 301 to 600 silver, above 600 gold. A balance of
            // 450 gives "Points_SILVER".
            if (LogInManager.Customer.PointsBalance <= 300) pointsAvailable = "blue";
            else if (LogInManager.Customer.PointsBalance <= 600) pointsAvailable = "silver";
            else if (LogInManager.Customer.PointsBalance >= 601) pointsAvailable = "gold";
            tags.Add($"Points_{pointsAvailable.ToUpper()}");

            if (!LogInManager.Customer.IsCompany) tags.Add($"Type_CUSTOMER");
            else tags.Add($"Type_COMPANY");

            // Birth date tags and the age range are added only when the stored value parses;
            // otherwise they are left out.
            if (DateTime.TryParse(LogInManager.Customer.DateOfBirthApiValue, out DateTime dateOfBirth))
            {
                tags.Add($"DOBDate_{dateOfBirth.Day}");
                tags.Add($"DOBMonth_{dateOfBirth.Month}");
                tags.Add($"DOBYear_{dateOfBirth.Year}");

                // Age counts calendar years only, so someone born in December 2000 is 25 for all
                // of 2025, even before the birthday.
                var age = DateTime.Now.Date.Year - dateOfBirth.Date.Year;
                if (age <= 25) tags.Add($"AgeRange_25");
                else if (age <= 35) tags.Add($"AgeRange_35");
                else if (age <= 45) tags.Add($"AgeRange_45");
                else if (age <= 55) tags.Add($"AgeRange_55");
                else tags.Add($"AgeRange_MORE");
            }
            Constants.SubscriptionTags = tags.ToArray();
        }

        public void Dispose()
        {
            // Clearing the field lets the next Instance read build a fresh manager.
            instance = null;
        }
    }
}
