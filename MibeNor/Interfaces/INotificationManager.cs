namespace MibeNor.Interfaces
{
    /// <summary>
    /// Our notification manager interface for the notification service
    /// </summary>
    public interface INotificationManager
    {
        /// <summary>
        /// Gets our registration token
        /// </summary>
        string GetRegistrationToken();

        /// <summary>
        /// Registers to new tags
        /// </summary>
        void RegisterToNewTags(string token, string [] tags);

        /// <summary>
        /// Unregister all tags for a given token
        /// </summary>
        void UnregisterAllTags(string token);
    }
}
