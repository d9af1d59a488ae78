/*
 * Checks the first screen, the order in which back closes things, and how the --locale launch
 * argument becomes the culture the app logs. The back test walks back from a QR popup over invoice
 * details. It closes the popup first, then pages, and then needs a second press soon after a toast
 * to leave.
 */
using Xunit;

namespace MibeNor.Tests;

// The start (MainActivity launched by the phone), the back button and the device locale.
public class StartTests : AppTest
{
    [Fact]
    public void ALaunchShowsLogInAndRegister()
    {
        var screen = Launch().Screen;
        Assert.Contains("button: Log in", screen);
        Assert.Contains("button: Register", screen);
    }

    [Fact]
    public void BackClosesAPopupFirstThenAsksOnceMoreBeforeLeaving()
    {
        var phone = LoggedIn();
        phone.Tap("03 Last invoices");
        phone.Wait("row 1");
        phone.Tap("row 1");
        phone.Wait("qr: INV-000112");
        Assert.Contains("popup: QrCodePopUp", phone.Tap("qr: INV-000112"));
        // The first back closes only the popup, and the invoice details page stays open.
        Assert.DoesNotContain("popup:", phone.Do("back"));
        Assert.Contains("page: Invoice details", phone.Screen);
        phone.Do("back");
        // These two presses leave invoice details and then the invoice list.
        phone.Do("back");

        Assert.Contains("shown: toast: Press back again to leave", phone.Do("back"));
        // Waiting 2.5 s lets the first press expire, so the next back shows the toast again
        // instead of leaving. The press right after it then closes the app.
        Thread.Sleep(2500);
        Assert.Contains("shown: toast: Press back again to leave", phone.Do("back"));
        phone.Do("back");
        Assert.True(phone.Closed, phone.Screen);
    }

    /// <summary>
    /// Each row pairs a locale argument with the culture the log must report. The last locale has
    /// no match and expects en.
    /// </summary>
    [Theory]
    [InlineData("el_GR", "el-GR")]
    [InlineData("in_ID", "id-ID")]
    [InlineData("gsw_CH", "de-CH")]
    [InlineData("qq_ZZ", "en")]
    public void TheDeviceLocaleBecomesTheAppCulture(string locale, string culture)
    {
        var phone = Launch(arguments: "--locale " + locale);
        Assert.Contains("button: Log in", phone.Screen);
        Assert.Equal("CurrentCulture set: " + culture, phone.WaitLog("CurrentCulture set: "));
    }
}
