/*
 * Drives the log-in page through the Phone harness from AppTest, and checks the screen text that
 * Tap, Do and Wait return. Each test starts either from Launch or from LoggedIn. The
 * remembered-log-in and log-out tests pass DataFolder to a second Launch, so the second start
 * reads what the first one stored. TryLogIn is shared by two tests: it closes the alert after each
 * attempt unless the alert offers Activate, so the form is ready for the next call.
 */
using Xunit;

namespace MibeNor.Tests;

// Log in, the remembered log-in at the next start, and log out.
public class LogInTests : AppTest
{
    [Fact]
    public void LoggingInShowsTheCustomerAndTheOffersCaption()
    {
        var screen = LoggedIn().Screen;
        Assert.Contains("label: Andreas Georgiou", screen);
        Assert.Contains("label: 04 Offers", screen);
    }

    [Fact]
    public void EachRefusedLogInShowsItsOwnAlert()
    {
        var phone = Launch();
        phone.Tap("Log in");
        phone.Type("Mobile number", "99123456");
        Assert.Contains("Please fill in all fields", phone.Tap("Log in"));
        // The empty-field alert is left with back rather than OK before the first TryLogIn
        // attempt.
        phone.Do("back");

        Assert.Contains("Wrong user name or password", TryLogIn(phone, "99123456", "wrong1"));
        Assert.Contains("Your account has been deactivated", TryLogIn(phone, "99333333", "secret3"));
        // TryLogIn leaves the Activate/Cancel alert open, so Cancel can be tapped here. The screen
        // after Cancel must not offer Log out, which shows that no log-in happened.
        Assert.Contains("[Activate] [Cancel]", TryLogIn(phone, "99222222", "secret2"));
        Assert.DoesNotContain("Log out", phone.Tap("Cancel"));
    }

    [Fact]
    public void ActivateValidatesThePhoneAndTheAccountThenLogsIn()
    {
        var phone = Launch();
        phone.Tap("Log in");
        TryLogIn(phone, "99222222", "secret2");
        // After ValidatePhone, the log-in page is reached again through its button, and the same
        // credentials must now succeed.
        Assert.Contains("page: Phone validation", phone.Tap("Activate"));
        ValidatePhone(phone, "99222222");
        phone.Tap("button: Log in");
        phone.Type("Mobile number", "99222222");
        phone.Type("Password", "secret2");
        phone.Tap("Log in");
        Assert.Contains("label: Nikos Christodoulou", phone.Wait("Log out"));
    }

    /// <summary>
    /// Types both fields, taps Log in, waits until an alert is on screen and returns that screen.
    /// An alert with Activate is left open so the caller can choose. Any other alert is closed with
    /// OK, so a following call starts on the filled form.
    /// </summary>
    static string TryLogIn(Phone phone, string user, string password)
    {
        phone.Type("Mobile number", user);
        phone.Type("Password", password);
        phone.Tap("Log in");
        var screen = phone.Wait("alert:");
        if (!screen.Contains("[Activate]")) phone.Tap("OK");
        return screen;
    }

    [Fact]
    public void WithTheServerUnreachableTheConnectionErrorShows()
    {
        // A Phone built with null is the setup for an unreachable server here. It is disposed by
        // using, because no fixture helper owns it.
        using var phone = new Phone(null);
        phone.Tap("Log in");
        phone.Type("Mobile number", "99123456");
        phone.Type("Password", "secret1");
        phone.Tap("Log in");
        Assert.Contains("Connection refused", phone.Wait("alert:"));
    }

    [Fact]
    public void ARememberedLogInHappensByItselfAtTheNextStart()
    {
        var first = LoggedIn();
        // quit ends the first run. Launch on the same DataFolder then restarts on the stored data,
        // so reaching Log out with nothing typed proves the log-in was kept.
        first.Do("quit");

        var again = Launch(first.DataFolder);
        Assert.Contains("label: Andreas Georgiou", again.Wait("Log out"));
    }

    [Fact]
    public void LoggingOutClearsTheRememberedCredentials()
    {
        var phone = LoggedIn();
        // Log out first asks for confirmation. The second Tap on the same text picks the
        // confirming button.
        Assert.Contains("[Log out] [Cancel]", phone.Tap("Log out"));
        phone.Tap("Log out");
        Assert.Contains("entry Mobile number: ", phone.Wait("Forgot password?"));
        phone.Do("back");
        // Back from the log-in page that follows a log-out closes the app.
        Assert.True(phone.Closed, phone.Screen);

        var again = Launch(phone.DataFolder);
        Assert.Contains("button: Register", again.Screen);
        // Do("screen") reads the screen again, to check that no late automatic log-in appeared.
        Assert.DoesNotContain("Log out", again.Do("screen"));
    }
}
