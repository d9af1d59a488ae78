/*
 * Feeds push messages and tokens to the running app through Do commands. The tests check the
 * notification shown, the page or link a tap on it opens, and the rows written to the app's SQLite
 * file. Each message is a JSON object whose "message" field holds a second, escaped JSON string
 * with title, body and either inAppUrl or publicUrl. Stored reads that file from the phone's
 * DataFolder directly and polls until the rows appear.
 */
using MibeNor.DbModels;
using SQLite;
using Xunit;

namespace MibeNor.Tests;

// Push notifications: the Firebase token and the customer's tags, an incoming message, and the app
// opened from its notification.
public class PushTests : AppTest
{
    /// <summary>
    /// The inner JSON sits inside a raw string literal as a JSON string, so its quotes are
    /// backslash-escaped. inAppUrl names the page that a tap on the notification opens.
    /// </summary>
    const string OffersMessage = """push {"message": "{\"title\":\"New in\",\"body\":\"To the offers\",\"inAppUrl\":\"OFFERS\",\"notificationId\":\"6\"}"}""";
    const string LoyaltyMessage = """push {"message": "{\"title\":\"Sale\",\"body\":\"Up to 50% off\",\"inAppUrl\":\"LOYALTY\",\"notificationId\":\"7\"}"}""";

    [Fact]
    public void ATappedLoyaltyNotificationOpensLoyaltyAboveTheMainPage()
    {
        var phone = LoggedIn();
        // The second message replaces the first on the phone, and its tap opens the second's page.
        phone.Do(OffersMessage);
        // Do returns what was shown. Only the second message's title and body must appear.
        Assert.Contains("shown: notification: Sale — Up to 50% off", phone.Do(LoyaltyMessage));
        phone.Do("open-notification");
        Assert.Contains("qr: C0001", phone.Wait("page: Loyalty"));
        Assert.Contains("label: Andreas Georgiou", phone.Do("back"));
    }

    [Fact]
    public void AMessageWithoutItsKeyPostsNothingAndAPublicUrlOpensOnThePhone()
    {
        var phone = LoggedIn();
        // A payload without a "message" key must show no notification.
        Assert.DoesNotContain("shown: notification", phone.Do("""push {"other": "x"}"""));
        phone.Do("""push {"message": "{\"title\":\"News\",\"body\":\"Read it\",\"publicUrl\":\"https://www.store.example/news\"}"}""");
        // An absolute publicUrl is passed out to be opened.
        Assert.Contains("shown: opened: https://www.store.example/news", phone.Do("open-notification"));
    }

    [Fact]
    public void ATappedNotificationWithARelativeLinkOpensTheAppWithoutIt()
    {
        var phone = LoggedIn();
        phone.Do("""push {"message": "{\"title\":\"News\",\"body\":\"Read it\",\"publicUrl\":\"news/today\"}"}""");
        // A relative publicUrl is not opened, and the app still comes up on the main page.
        Assert.DoesNotContain("opened:", phone.Do("open-notification"));
        phone.Wait("Log out");
    }

    [Fact]
    public void ANewTokenAndTheCustomerTagsAreStored()
    {
        var phone = LoggedIn();
        phone.Do("token tok123");
        // A count of 1 waits until the token row has been written.
        Assert.Equal(new[] { "tok123" }, Stored<NotificationToken>(phone, t => t.Key, 1));
        phone.Do("quit");

        var again = Launch(phone.DataFolder);
        again.Wait("Log out");
        // The read waits for nine tag rows, and four of them are checked.
        var tags = Stored<Tags>(again, t => t.Name, 9);
        Assert.Contains("CustomerCode_C0001", tags);
        Assert.Contains("Gender_MALE", tags);
        Assert.Contains("Town_NICOSIA", tags);
        Assert.Contains("Points_GOLD", tags);
        // After the restart, the log must show the stored token being registered together with the
        // tags.
        again.WaitLog("hub: registered tok123 tags=CustomerCode_C0001");
    }

    /// <summary>What the app's database holds once it has written at least that many rows.</summary>
    static List<string> Stored<T>(Phone phone, Func<T, string> value, int count) where T : new()
    {
        // Each try opens a fresh connection, so every read sees the file as it is now. It returns
        // once rows reach count. Otherwise it gives up at the 51st read, after 50 sleeps of 200 ms
        // (10 s), and returns the rows it has, so the caller's assert reports the shortfall.
        for (var tries = 0; ; tries++)
        {
            using var db = new SQLiteConnection(Path.Combine(phone.DataFolder, "MibeNor.db3"));
            var rows = db.Table<T>().Select(value).ToList();
            if (rows.Count >= count || tries == 50) return rows;
            Thread.Sleep(200);
        }
    }
}
