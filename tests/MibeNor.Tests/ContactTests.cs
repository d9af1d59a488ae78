/*
 * Drives a logged-in phone to the contact page and answers the location prompt. It then checks the
 * screen text and the intents the phone reports for the markers, store picking, the map centre and
 * each contact link.
 */
using Xunit;

namespace MibeNor.Tests;

// The stores and contact page: map, store picker, location, call, navigate, mail, web and social.
public class ContactTests : AppTest
{
    /// <summary>
    /// Logs in, opens the contact page and answers the location permission prompt with the given
    /// phone command, such as allow or deny; arguments go to the phone process, for example a
    /// locale.
    /// </summary>
    Phone OnContactPage(string answer, string arguments = "")
    {
        var phone = LoggedIn(arguments: arguments);
        phone.Tap("05 Contact us");
        phone.Wait("prompt: Allow MIBENOR to access this device's location?");
        phone.Do(answer);
        return phone;
    }

    [Fact]
    public void EachStoreHasAMarkerAndItsInfoWindowCallsTheStore()
    {
        var phone = OnContactPage("allow");
        // Keeps only lines with the marker prefix, so the assertion checks the markers' exact
        // order and count.
        var markers = phone.Screen.Split('\n').Where(l => l.StartsWith("marker: ")).ToList();
        Assert.Equal(new[] { "marker: Nicosia Mall", "marker: Limassol Marina", "marker: Larnaca Finikoudes" }, markers);

        // Tapping a marker opens its info window and selects the same store in the picker; tapping
        // the window then offers Call or Navigate.
        Assert.Contains("info window: Nicosia Mall / 1 Makariou Avenue", phone.Tap("Nicosia Mall"));
        Assert.Contains("picker Store locator: Nicosia Mall", phone.Screen);
        Assert.Contains("action sheet: Choose an action [Call] [Navigate] [Cancel]", phone.Tap("info window"));
        Assert.Contains("shown: opened: tel:+357 22000000", phone.Tap("Call"));
        // Choosing an action also closes the action sheet.
        Assert.DoesNotContain("action sheet:", phone.Screen);
        phone.Tap("info window");
        Assert.Contains("shown: opened: http", phone.Tap("Navigate"));
    }

    [Fact]
    public void TheFirstLocationFixCentresTheMapOnce()
    {
        var phone = OnContactPage("allow");
        Assert.Contains("map centre: 35.2, 33.4", phone.Do("location 35.2 33.4"));
        // A second fix leaves the centre where the first fix put it.
        Assert.Contains("map centre: 35.2, 33.4", phone.Do("location 35.3 33.5"));
    }

    [Fact]
    public void WithTheDeviceLocationOffThePhoneIsAskedToTurnItOn()
    {
        var phone = LoggedIn();
        // With device location off, allowing the permission still leads to a second prompt to turn
        // location on.
        phone.Do("location off");
        phone.Tap("05 Contact us");
        phone.Wait("prompt: Allow");
        Assert.Contains("prompt: Turn on device location?", phone.Do("allow"));
    }

    [Fact]
    public void PickingAStoreFocusesItAndTheContactItemsOpenTheirApps()
    {
        var phone = OnContactPage("deny");
        // Even with location denied, picking a store centres the map on its coordinates and opens
        // its info window.
        var picked = phone.Do("pick Store locator Limassol Marina");
        Assert.Contains("map centre: 34.6786, 33.0413", picked);
        Assert.Contains("info window: Limassol Marina", picked);

        Assert.Contains("shown: mail draft: to=info@store.example", phone.Tap("image: email"));
        Assert.Contains("shown: opened: tel:", phone.Tap("image: phone"));
        Assert.Contains("shown: opened: https://www.store.example/", phone.Tap("store.example"));
        Assert.Contains("shown: opened: https://www.facebook.com/", phone.Tap("image: facebook"));
        Assert.Contains("shown: opened: https://www.instagram.com/", phone.Tap("image: instagram"));
    }

    [Fact]
    public void OnAGreekPhoneTheStoreCoordinatesAreReadAndLinkedAsDecimals()
    {
        // The Greek locale writes decimals with a comma, yet both the map centre and the
        // navigation link must keep dots.
        var phone = OnContactPage("deny", "--locale el_GR");
        Assert.Contains("map centre: 34.6786, 33.0413", phone.Do("pick Store locator Limassol Marina"));
        phone.Tap("info window");
        Assert.Contains("destination=34.6786,33.0413&", phone.Tap("Navigate"));
    }
}
