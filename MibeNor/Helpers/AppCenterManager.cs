/*
 * Reports to App Center. Init starts the SDK with analytics and crash reporting. Each SubmitIssue
 * overload packs an API failure into a string dictionary, builds a readable multi-line message
 * from the same entries, and records both with Crashes.TrackError as a handled error. One overload
 * serves GET calls, whose path already carries its parameters; the other serves POST and PUT,
 * adding the verb and the JSON body.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Http;
using System.Text;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using MibeNor.Classes.ApiClasses;
using HttpResponse = MibeNor.Classes.ApiClasses.ApiResponse;

namespace MibeNor.Helpers
{
    static class AppCenterManager
    {
        public static void Init(string androidToken, string iosToken)
        {
            // The two secrets are joined in the per-platform form android=...;ios=..., so one call
            // works on either platform.
            AppCenter.Start("android=" + androidToken + ";" +
                                          "ios=" + iosToken,
                                          typeof(Analytics), typeof(Crashes));
            // AlwaysSend means crash reports go out without asking the user first.
            Crashes.NotifyUserConfirmation(UserConfirmation.AlwaysSend);
            Crashes.SetEnabledAsync(true);
        }

        /// <summary>
        ///     Send about API request issue to AppCenter.
        /// </summary>
        public static void SubmitIssue(string apiMethodNameWithParameters, HttpResponse response)
        {
            var data = new Dictionary<string, string>
            {
                {"API res. msg", response.ResponseMsg},
                {"API res. code", response.ResponseCode},
                {"API method", "GET - " + apiMethodNameWithParameters }
            };
            var errorMessage = new StringBuilder("API error has occured\n\n");
            // The loop walks the entries from the last index to the first, so the message lists
            // them in the reverse of the dictionary's enumeration order.
            for (var i = data.Count - 1; i >= 0; i--)
            {
                var pair = data.ElementAt(i);
                errorMessage.Append(pair.Key).Append(" : ").Append(pair.Value).Append("\n");
            }
            Crashes.TrackError(new Exception(errorMessage.ToString()), data);
        }

        /// <summary>
        ///     Send API POST request issue to AppCenter.
        /// </summary>
        public static void SubmitIssue(HttpMethod httpMethod, string apiMethodName, HttpResponse response, string jsonFile)
        {
            // ApiHelper passes this body through HideToken before it arrives here.
            var data = new Dictionary<string, string>
            {
                {"Json file", jsonFile},
                {"API method",  $"{httpMethod} - "+ apiMethodName},
                {"API res. msg", response.ResponseMsg},
                {"API res. code", response.ResponseCode},
            };
            var errorMessage = new StringBuilder("API error has occured\n\n");
            for (var i = data.Count - 1; i >= 0; i--)
            {
                var pair = data.ElementAt(i);
                errorMessage.Append(pair.Key).Append(" : ").Append(pair.Value).Append("\n");
            }
            Crashes.TrackError(new Exception(errorMessage.ToString()), data);
        }
    }
}
