/*
 * Drives registration from the first screen. Validated launches, opens Register and runs
 * ValidatePhone, leaving the phone on the step whose Register button opens the form. One test
 * fills every field for a new number. Another uses a number whose form arrives with the first name
 * already filled, so only the password and the checkbox are needed. The third checks the
 * wrong-code alert.
 */
using Xunit;

namespace MibeNor.Tests;

// Registration with phone validation, from the first screen.
public class RegisterTests : AppTest
{
    /// <summary>Register → phone → SMS code → validated; returns the phone on step 3.</summary>
    Phone Validated(string number)
    {
        var phone = Launch();
        phone.Tap("Register");
        ValidatePhone(phone, number);
        return phone;
    }

    [Fact]
    public void ANewPhoneRegistersAndLogsIn()
    {
        var phone = Validated("99555555");
        phone.Tap("button: Register");
        phone.Wait("page: Register");
        phone.Type("First name", "Eleni");
        phone.Type("Last name", "Kyriakou");
        phone.Type("Password", "secret9");
        phone.Type("E-mail", "eleni@example.info");
        phone.Tap("Female");
        phone.Tap("Women");
        // The box is matched by its screen text while unticked. Both registration tests tick it
        // before submitting.
        phone.Tap("checkbox : [ ] #5");
        phone.Tap("button: Register");
        Assert.Contains("label: Eleni Kyriakou", phone.Wait("Log out"));
    }

    [Fact]
    public void AWrongCodeIsRefused()
    {
        var phone = Launch();
        phone.Tap("Register");
        phone.Type("Telephone", "99555556");
        phone.Tap("Get code");
        // Waiting for Validate ensures the code was requested before Api.SmsCode is asked for it.
        phone.Wait("button: Validate");
        var code = Api.SmsCode("99555556");
        // If the real code is 11111, 22222 is typed; otherwise 11111 is typed, so the code never
        // matches.
        phone.Type("Activation code", code == "11111" ? "22222" : "11111");
        phone.Tap("Validate");
        Assert.Contains("alert: Oops / Incorrect code", phone.Wait("alert:"));
    }

    [Fact]
    public void ACustomerWithoutALogInRegistersWithTheirOwnDetails()
    {
        var phone = Validated("99111111");
        phone.Tap("button: Register");
        Assert.Contains("entry First name: Maria", phone.Wait("page: Register"));
        phone.Type("Password", "secret8");
        phone.Tap("checkbox : [ ] #5");
        phone.Tap("button: Register");
        Assert.Contains("label: Maria Ioannou", phone.Wait("Log out"));
    }
}
