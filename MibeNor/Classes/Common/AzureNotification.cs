/*
 * Data holder for one push notification: a title and message, an optional large icon with big-text
 * and big-picture settings, an id, and a public and an in-app URL.
 */
namespace MibeNor.Classes.Common
{
    public class AzureNotification
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string LargeIcon { get; set; }
        public bool HasBigPicture { get; set; }
        public string BigText { get; set; }
        public string NotificationId { get; set; }
        public string PublicUrl { get; set; }
        public string InAppUrl { get; set; }
    }
}
