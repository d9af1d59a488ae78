using MibeNor.Classes.Common;

namespace MibeNor.Interfaces
{
    /// <summary>
    /// Remote notification provider
    /// </summary>
    public interface IRemoteNotificationProvider
    {
        /// <summary>
        /// Gets any pending notifications
        /// </summary>
        AzureNotification GetPendingNotification();

        /// <summary>
        /// Clears any pending notifications
        /// </summary>
        void ClearPendingNotification();
    }
}
