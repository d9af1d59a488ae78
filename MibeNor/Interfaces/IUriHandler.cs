namespace MibeNor.Interfaces
{
    /// <summary>
    /// Interface to Determine if it can open Url in the device.
    /// </summary>
    public interface IUriHandler
    {
        /// <summary>
        /// Determines whether this instance can open URL the specified url.
        /// </summary>
        /// <returns><c>true</c> if this instance can open URL the specified url; otherwise, <c>false</c>.</returns>
        /// <param name="url">URL.</param>
        bool CanOpenUrl(string url);
    }
}
