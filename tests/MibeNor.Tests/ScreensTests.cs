/*
 * Checks the pages opened from the main page against the data AppTest seeds.
 * ScreensOnOtherDataTests passes a lambda to the base constructor that edits the seed JSON. It
 * removes one loyalty member type and adds a model with no brand, so the same pages also meet data
 * the default seed lacks.
 */
using System.Text.Json.Nodes;
using Xunit;

namespace MibeNor.Tests;

// The pages opened from the main page that show the customer's data.
public class ScreensTests : AppTest
{
    [Fact]
    public void TheLoyaltyPageShowsTheBalanceRanksAndCard()
    {
        var phone = LoggedIn();
        phone.Tap("01 Loyalty");
        var screen = phone.Wait("label: Gold");
        // The trailing newline requires the label to end there, so a longer number starting with
        // these digits does not match.
        Assert.Contains("label: 650\n", screen);
        Assert.Contains("label: 1200\n", screen);
        // 1,200 points earned to date: Gold's box is filled.
        Assert.Contains("label: Blue\nimage: emptybox\nlabel: Silver\nimage: emptybox\nlabel: Gold\nimage: fillbox", screen);
        Assert.Contains("qr: C0001", screen);
    }

    [Fact]
    public void TheInvoicesPageShowsTheTenNewestAndAnInvoiceItsLinesAndTotals()
    {
        var phone = LoggedIn();
        phone.Tap("03 Last invoices");
        // Waiting for row 10 means the list has finished loading before row 11's absence is
        // checked.
        var list = phone.Wait("row 10:");
        Assert.Contains("row 1: 25/11/2025 | Larnaca Finikoudes | Points earned: 40 | Points spent: 0", list);
        Assert.Contains("row 10: 05/03/2024 |", list);
        Assert.DoesNotContain("row 11", list);

        phone.Tap("row 1");
        var invoice = phone.Wait("qr: INV-000112");
        // The regex allows any number of extra zeros in the unit price. The line total follows
        // from the numbers: 2 × 129.00 = 258.00, and less 15% that is 219.30.
        Assert.Matches(@"label: Solano Loafer 42\nlabel: 2 x €129\.00+\nlabel: €219\.30\nlabel: discount -15%", invoice);
        // The totals must agree: 456.00 − 51.60 = 404.40.
        Assert.Contains("label: €456.00\nlabel: €51.60\nlabel: Total\nlabel: €404.40", invoice);

        Assert.Contains("popup: ImagePopUp", phone.Tap("Kestrel Canvas Low 39"));
        // Tapping the background closes the image popup.
        Assert.DoesNotContain("popup:", phone.Do("tap background"));
    }

    [Fact]
    public void TheOffersTabsListTheirModelsOrSayThereAreNone()
    {
        var phone = LoggedIn();
        phone.Tap("04 Offers");
        var women = phone.Wait("row 1:");
        // Women is the tab marked with * when the page opens, and it lists only its own models.
        Assert.Contains("tab*: Women", women);
        Assert.Contains("row 1: Aurelio Ballerina | €89.00 €59.00 | View offer", women);
        Assert.DoesNotContain("Nordvik Trail Runner", women);

        phone.Tap("Kids");
        Assert.Contains("label: No offers available", phone.Wait("No offers"));

        phone.Tap("Men");
        Assert.Contains("row 1: Nordvik Trail Runner", phone.Wait("row 1:"));
        // Tapping an offer row opens its link.
        Assert.Contains("shown: opened: https://shop.example.com/offers/nv-trail", phone.Tap("row 1"));
    }

    [Fact]
    public void ThePrivacyPolicyPageShowsThePolicy()
    {
        var phone = LoggedIn();
        phone.Tap("06 Privacy policy");
        Assert.Contains("web: Privacy Policy", phone.Wait("web:"));
    }
}

// The same pages on other data the server may send: two member types only, and a model without a brand.
public class ScreensOnOtherDataTests : AppTest
{
    public ScreensOnOtherDataTests() : base(seed =>
    {
        // Removes the third member type, leaving two.
        seed["loyalty_member_types"]!.AsArray().RemoveAt(2);
        // A model with null brand_name and attribute_1 OFFERKIDS gives the Kids tab a row that has
        // no brand.
        seed["models"]!.AsArray().Add(new JsonObject
        {
            ["model_code_365"] = "PIP", ["model_name"] = "Pip Sandal", ["brand_name"] = null,
            ["attribute_1"] = "OFFERKIDS", ["active"] = true, ["ecommerce"] = true,
            ["price_incl_1"] = 39, ["price_incl_3"] = 29, ["text_field_1_value"] = "https://shop.example.com/offers/pip",
        });
    }) { }

    [Fact]
    public void PointsAboveEveryMemberTypeFillNoBox()
    {
        var phone = LoggedIn();
        phone.Tap("01 Loyalty");
        // With two types left, neither box is filled.
        Assert.Contains("label: Blue\nimage: emptybox\nlabel: Silver\nimage: emptybox", phone.Wait("label: Silver"));
    }

    [Fact]
    public void AModelWithoutABrandShowsItsName()
    {
        var phone = LoggedIn();
        phone.Tap("04 Offers");
        phone.Wait("row 1:");
        phone.Tap("Kids");
        // With no brand, the model name leads the row.
        Assert.Contains("row 1: Pip Sandal |", phone.Wait("row 1: Pip"));
    }
}
