// Stand-in for the Android OS and the phone around the app: launches the app's main activity as Android
// does (optionally with a tapped notification's extras), then reads one command a line on stdin and,
// once the UI thread has been idle for 300 ms, prints the screen on stdout between "=== SCREEN ===" and
// "=== END ===". The app's own Console output goes to stderr.
//   dotnet AndroidHost.dll [--locale el_GR] [--extras NotificationId=1;PublicUrl=https://...;InAppUrl=LOYALTY]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Firebase.Messaging;
using StandIn;
using Xamarin.Forms;

namespace AndroidHost
{
    static class Program
    {
        static readonly TextWriter Out = new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true };
        static readonly List<string> shown = new List<string>();
        static Assembly app;
        static Activity activity;

        static int Main(string[] args)
        {
            Console.SetOut(Console.Error);
            string locale = "en_US", extras = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--locale") locale = args[i + 1];
                else if (args[i] == "--extras") extras = args[i + 1];
            }
            Phone.Locale = locale;
            try { CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo(locale.Replace('_', '-')); }
            catch (CultureNotFoundException) { CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.InvariantCulture; }

            Ui.Crashed = Crash;
            Phone.RunOnUiThread = Ui.Post;
            AppDomain.CurrentDomain.UnhandledException += (s, e) => Crash((Exception)e.ExceptionObject);
            // A new instance of the intent's activity, as ClearTop without SingleTop does.
            Phone.LaunchActivity = intent => Ui.Post(() => Launch(intent));

            app = Assembly.Load("MibeNor.Droid");
            var main = app.GetTypes().First(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var launch = new Intent("android.intent.action.MAIN") { ComponentType = main };
            foreach (var pair in (extras ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                launch.PutExtra(eq < 0 ? pair : pair.Substring(0, eq), eq < 0 ? "" : pair.Substring(eq + 1));
            }
            Ui.Post(() => Launch(launch));
            Ui.WaitIdle(300);
            Print(null);

            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                line = line.Trim();
                if (line == "") continue;
                if (line == "quit") break;
                string note = Execute(line);
                Ui.WaitIdle(300);
                if (Ui.Run(() => activity.IsFinishing))
                {
                    Out.WriteLine("=== APP CLOSED ===");
                    return 0;
                }
                Print(note);
            }
            return 0;
        }

        static void Launch(Intent intent)
        {
            var created = (Activity)Activator.CreateInstance(intent.ComponentType);
            created.Intent = intent;
            // The launched activity also becomes Application.Context here, whereas on Android that
            // context is the application object, not an activity.
            Android.App.Application.Context = created;
            activity = created;
            created.PerformCreate(null);
        }

        /// <summary>
        /// Prints the exception between crash markers and exits the host with code 1, where Android
        /// would end the app's process and show its has-stopped dialog.
        /// </summary>
        static void Crash(Exception e)
        {
            lock (Out)
            {
                Out.WriteLine("=== CRASH ===");
                Out.WriteLine(e);
            }
            Environment.Exit(1);
        }

        // Runs one command; returns the "error: ..." or "timeout: ..." note to print before the screen.
        static string Execute(string line)
        {
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space), rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            var words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (verb)
            {
                case "screen":
                    return null;
                case "tap" when rest == "background":
                    return Do(screen => screen.TopPopup == null ? (null, "no popup is open") : (screen.TopPopup.SendBackgroundClick, null));
                case "tap" when rest != "":
                    return Do(screen => (screen.Find(rest, out var error), error));
                case "type" when words.Length >= 1:
                    return Field<Entry>(words, 0, (entry, text) => entry.IsEnabled && !entry.IsReadOnly ? () =>
                    {
                        // The whole text arrives as one value change between a focus and an
                        // unfocus, whereas typing on a phone changes the text once per keystroke.
                        Ui.SetFocus(entry, true);
                        ((IElementController)entry).SetValueFromRenderer(Entry.TextProperty, text);
                        Ui.SetFocus(entry, false);
                    } : (Action)null);
                case "enter" when words.Length >= 1:
                    return Field<Entry>(words, 0, (entry, text) => text == "" ? () => ((IEntryController)entry).SendCompleted() : (Action)null);
                case "pick" when words.Length >= 2:
                    return Field<Picker>(words, 1, (picker, item) =>
                    {
                        int index = picker.Items.IndexOf(item);
                        if (index < 0) index = picker.Items.ToList().FindIndex(i => i.Contains(item));
                        return index < 0 || !picker.IsEnabled ? null : (Action)(() =>
                        {
                            Ui.SetFocus(picker, true);
                            ((IElementController)picker).SetValueFromRenderer(Picker.SelectedIndexProperty, index);
                            Ui.SetFocus(picker, false);
                        });
                    });
                case "date" when words.Length >= 2:
                    return Field<DatePicker>(words, 1, (picker, text) =>
                        !DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) || !picker.IsEnabled ? null : (Action)(() =>
                        {
                            Ui.SetFocus(picker, true);
                            ((IElementController)picker).SetValueFromRenderer(DatePicker.DateProperty, date);
                            Ui.SetFocus(picker, false);
                        }));
                case "back":
                    return Do(screen =>
                    {
                        if (screen.Dialog != null) return (screen.Dismiss, null);
                        if (screen.Prompt != null) return (() => screen.Prompt.Answer(false), null);
                        return (activity.OnBackPressed, null);
                    });
                case "allow":
                case "deny":
                    return Do(screen => screen.Prompt == null ? (null, "no system prompt is open") : (() => screen.Prompt.Answer(verb == "allow"), null));
                case "location" when words.Length == 1 && (rest == "on" || rest == "off"):
                    Phone.LocationOn = rest == "on";
                    return null;
                case "location" when words.Length == 2:
                    if (!double.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var lat)
                        || !double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var lon))
                        return "error: location needs on, off or LAT LON";
                    Phone.Latitude = lat;
                    Phone.Longitude = lon;
                    Ui.Post(() => { foreach (var map in GoogleMap.All.ToList()) map.ReportLocation(); });
                    return null;
                case "token" when rest != "":
                    return Firebase(service => service.OnNewToken(rest));
                case "push" when rest != "":
                    Dictionary<string, string> data;
                    try
                    {
                        using var json = JsonDocument.Parse(rest);
                        data = json.RootElement.EnumerateObject().Where(p => p.Value.ValueKind == JsonValueKind.String)
                            .ToDictionary(p => p.Name, p => p.Value.GetString());
                    }
                    catch (Exception e) when (e is JsonException || e is InvalidOperationException)
                    {
                        return "error: push needs a JSON object";
                    }
                    return Firebase(service => service.OnMessageReceived(new RemoteMessage(data)));
                case "open-notification":
                    PostedNotification posted;
                    lock (Phone.Notifications)
                    {
                        posted = Phone.Notifications.LastOrDefault();
                        // The opened notification always leaves the list, as if it were
                        // auto-cancel; on Android a notification without auto-cancel stays posted
                        // after it is tapped.
                        if (posted != null) Phone.Notifications.Remove(posted);
                    }
                    if (posted == null) return "error: no notification";
                    try { posted.ContentIntent.Send(); }
                    catch (PendingIntent.CanceledException) { return "error: the notification's intent was already sent"; }
                    return null;
                case "wait" when rest != "":
                    var until = DateTime.UtcNow.AddSeconds(20);
                    while (!Collect().Any(l => l.Contains(rest)))
                    {
                        if (DateTime.UtcNow > until) return "timeout: " + rest;
                        Thread.Sleep(200);
                    }
                    return null;
            }
            return "error: unknown command: " + line;
        }

        // Finds on the UI thread what the command touches, then posts the touch like any UI event.
        static string Do(Func<Screen, (Action, string)> find)
        {
            var (action, error) = Ui.Run(() => find(Screen.Build()));
            if (action != null) Ui.Post(action);
            return error == null ? null : "error: " + error;
        }

        // A field named by the longest run of leading words that names one (keeping `keep` words for the value).
        static string Field<T>(string[] words, int keep, Func<T, string, Action> touch) where T : VisualElement =>
            Do(screen =>
            {
                if (screen.Blocked() is string blocked) return (null, blocked);
                for (int n = words.Length - keep; n >= 1; n--)
                {
                    var field = screen.Field<T>(string.Join(" ", words.Take(n)));
                    if (field == null) continue;
                    var action = touch(field, string.Join(" ", words.Skip(n)));
                    return action == null ? (null, "cannot do that with " + string.Join(" ", words.Take(n))) : (action, null);
                }
                return (null, $"no {typeof(T).Name.ToLowerInvariant()} '{string.Join(" ", words)}' on the screen");
            });

        // Firebase delivers to a new instance of the app's messaging service on a background thread.
        static string Firebase(Action<FirebaseMessagingService> deliver)
        {
            var type = app.GetTypes().FirstOrDefault(t => typeof(FirebaseMessagingService).IsAssignableFrom(t));
            if (type == null) return "error: the app has no FirebaseMessagingService";
            Task.Run(() =>
            {
                try { deliver((FirebaseMessagingService)Activator.CreateInstance(type)); }
                catch (Exception e) { Crash(e); }
            }).Wait();
            return null;
        }

        // The screen's lines plus what the phone showed since the last printed screen.
        static List<string> Collect()
        {
            var lines = Ui.Run(() => Screen.Build().Lines().ToList());
            lock (shown)
            {
                shown.AddRange(Phone.TakeShown());
                lines.AddRange(shown.Select(s => "shown: " + Line.Flat(s)));
            }
            return lines;
        }

        static void Print(string note)
        {
            var lines = Collect();
            lock (shown) shown.Clear();
            lock (Out)
            {
                if (note != null) Out.WriteLine(note);
                Out.WriteLine("=== SCREEN ===");
                foreach (var line in lines) Out.WriteLine(line);
                Out.WriteLine("=== END ===");
            }
        }
    }
}
