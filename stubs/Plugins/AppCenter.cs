// Stand-in for Microsoft.AppCenter, .Analytics and .Crashes: only the members this app calls.
// Each call writes what it was given to the log (Console.Error), one line prefixed "AppCenter:".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        /// <summary>
        /// Only writes a log line. Unlike App Center, this stub starts no service and never uploads
        /// any analytics or crash data.
        /// </summary>
        public static void Start(string appSecret, params Type[] services) =>
            Log($"Start secret={appSecret} services={string.Join(",", (services ?? new Type[0]).Select(t => t?.Name))}");

        internal static void Log(string text) =>
            Console.Error.WriteLine("AppCenter: " + text.Replace("\r", "").Replace("\n", "\\n"));
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics { }
}

namespace Microsoft.AppCenter.Crashes
{
    public enum UserConfirmation { DontSend, Send, AlwaysSend }

    public static class Crashes
    {
        public static void NotifyUserConfirmation(UserConfirmation userConfirmation) =>
            AppCenter.Log($"Crashes.NotifyUserConfirmation {userConfirmation}");

        public static Task SetEnabledAsync(bool enabled)
        {
            AppCenter.Log($"Crashes.SetEnabledAsync {enabled}");
            return Task.CompletedTask;
        }

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            var props = properties == null ? "" : " " + string.Join("; ", properties.Select(p => $"{p.Key}={p.Value}"));
            AppCenter.Log($"Crashes.TrackError {exception?.GetType().FullName}: {exception?.Message}{props}");
        }
    }
}
