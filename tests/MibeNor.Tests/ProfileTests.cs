/*
 * Drives the profile page and its edit page, starting from a logged-in phone. Save asks for
 * confirmation, and only Submit stores the change. The first test follows the new e-mail through
 * the success alert, the profile page, and a quit and Launch on the same DataFolder. The second
 * test checks the two refusals and that Cancel leaves the shown address as it was.
 */
using Xunit;

namespace MibeNor.Tests;

// The profile page and its edit page.
public class ProfileTests : AppTest
{
    [Fact]
    public void AnEditedEmailIsSavedAndShownOnTheProfileAndAfterARestart()
    {
        var phone = LoggedIn();
        phone.Tap("02 Profile");
        Assert.Contains("label: andreas.georgiou@example.com", phone.Screen);
        phone.Tap("Edit");
        phone.Type("E-mail", "andreas@example.info");
        Assert.Contains("[Submit] [Cancel]", phone.Tap("Save"));
        phone.Tap("Submit");
        Assert.Contains("alert: Success / Your profile has been updated", phone.Wait("alert:"));
        phone.Tap("OK");
        // Waiting on the page title holds until the app is back on the profile page.
        Assert.Contains("label: andreas@example.info", phone.Wait("page: Andreas Georgiou"));

        phone.Do("quit");
        var again = Launch(phone.DataFolder);
        again.Wait("Log out");
        Assert.Contains("label: andreas@example.info", again.Tap("02 Profile"));
    }

    [Fact]
    public void SavingIsRefusedWithNoChangeOrABadEmailAndCancellingChangesNothing()
    {
        var phone = LoggedIn();
        phone.Tap("02 Profile");
        phone.Tap("Edit");
        // Save with nothing changed is refused with an alert, before any confirmation is asked.
        Assert.Contains("alert: Hmm / No changes to save", phone.Tap("Save"));
        phone.Tap("OK");
        phone.Type("E-mail", "andreas.example.org");
        // An address without @ is refused the same way.
        Assert.Contains("Invalid e-mail", phone.Tap("Save"));
        phone.Tap("OK");
        phone.Type("E-mail", "andreas@example.org");
        phone.Tap("Save");
        // Cancel on the confirmation, then back, must leave the profile showing the original
        // address.
        phone.Tap("Cancel");
        phone.Do("back");
        Assert.Contains("label: andreas.georgiou@example.com", phone.Wait("page: Andreas Georgiou"));
    }
}
