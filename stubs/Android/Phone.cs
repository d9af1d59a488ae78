// Stand-in for the phone itself: the device state that Android, Play services and the system UI would
// hold (settings, permissions, pending system prompt, posted notifications, what is shown on screen
// besides the app's own page). Shared by stubs/Android and stubs/Android.Forms; the host drives it.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace StandIn
{
    public static class Phone
    {
        static readonly List<string> shown = new List<string>();

        // What the phone shows besides the app's own page: toasts, notifications, opened URIs and intents, prompts.
        public static void Show(string line)
        {
            lock (shown) shown.Add(line);
        }

        // Returns and clears the lines shown since the last call.
        public static List<string> TakeShown()
        {
            lock (shown)
            {
                var lines = new List<string>(shown);
                shown.Clear();
                return lines;
            }
        }

        public static string Locale = "en_US";
        public static int SdkInt = 29;
        public static int WidthPixels = 1080, HeightPixels = 1920;
        public static float Density = 3f;
        public static bool NetworkConnected = true;
        public static bool LocationOn = true;
        public static bool PlayServicesAvailable = true;
        public static double? Latitude, Longitude;
        public static HashSet<string> GrantedPermissions = new HashSet<string>();
        public static PhonePrompt Prompt;
        public static Action<Intent> LaunchActivity;
        public static List<PostedNotification> Notifications = new List<PostedNotification>();

        // Runs an action on the app's UI thread; the host sets it. Default: run inline.
        public static Action<Action> RunOnUiThread = action => action();

        // Puts up a system prompt; answering clears it, then calls onAnswer.
        public static PhonePrompt Ask(string text, Action<bool> onAnswer)
        {
            var prompt = new PhonePrompt { Text = text };
            prompt.Answer = allow =>
            {
                if (Prompt == prompt) Prompt = null;
                onAnswer(allow);
            };
            Prompt = prompt;
            Show("prompt: " + text);
            return prompt;
        }
    }

    public class PhonePrompt
    {
        public string Text;
        public Action<bool> Answer;
    }

    public class PostedNotification
    {
        public int Id;
        public string Channel, Title, Text, BigText;
        public bool HasPicture;
        public PendingIntent ContentIntent;
        public Notification Notification;
    }
}
