// Stand-in for WindowsAzure.Messaging.NotificationHub (Azure Notification Hubs for Android): it records
// the phone's registrations instead of calling the hub. As the real client does, a registration for the
// same hub and name (native, or a template name) replaces the earlier one and keeps its id.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace WindowsAzure.Messaging
{
    public partial class NotificationHub
    {
        // The phone's current registrations, oldest first.
        public static readonly List<Registration> Registrations = new List<Registration>();

        readonly string path;

        public NotificationHub(string notificationHubPath, string connectionString, Context context)
        {
            if (string.IsNullOrWhiteSpace(notificationHubPath)) throw new ArgumentException("notificationHubPath");
            if (string.IsNullOrWhiteSpace(connectionString)) throw new ArgumentException("connectionString");
            path = notificationHubPath;
        }

        public Registration Register(string pnsHandle, params string[] tags) => Record(pnsHandle, tags, null, null);

        public Registration RegisterTemplate(string pnsHandle, string templateName, string template, params string[] tags)
        {
            if (string.IsNullOrWhiteSpace(templateName)) throw new ArgumentException("templateName");
            if (string.IsNullOrWhiteSpace(template)) throw new ArgumentException("template");
            return Record(pnsHandle, tags, templateName, template);
        }

        /// <summary>
        /// Nothing goes to the hub service, so registering cannot fail for network or service
        /// reasons. The only exceptions are the blank-argument checks.
        /// </summary>
        Registration Record(string pnsHandle, string[] tags, string templateName, string template)
        {
            if (string.IsNullOrWhiteSpace(pnsHandle)) throw new ArgumentException("pnsHandle");
            var registration = new Registration
            {
                NotificationHubPath = path,
                PNSHandle = pnsHandle,
                Tags = (tags ?? new string[0]).ToList(),
                TemplateName = templateName,
                Template = template,
            };
            lock (Registrations)
            {
                int i = Registrations.FindIndex(r => r.NotificationHubPath == path && r.TemplateName == templateName);
                registration.RegistrationId = i >= 0 ? Registrations[i].RegistrationId : Guid.NewGuid().ToString("N");
                if (i >= 0) Registrations.RemoveAt(i);
                Registrations.Add(registration);
            }
            Console.Error.WriteLine("hub: registered " + pnsHandle + " tags=" + string.Join(",", registration.Tags)
                + (templateName != null ? " template=" + templateName : ""));
            return registration;
        }
    }

    public partial class Registration
    {
        public string RegistrationId { get; internal set; }
        public string NotificationHubPath { get; internal set; }
        public string PNSHandle { get; internal set; }
        public IList<string> Tags { get; internal set; }
        // Null for the native registration.
        public string TemplateName { get; internal set; }
        public string Template { get; internal set; }
    }
}
