using System.Text.Json.Nodes;

namespace MibeNor.Tests;

/// <summary>A test with its own API server, and the steps most jobs start with.</summary>
public abstract class AppTest : IDisposable
{
    protected readonly ApiServer Api;
    readonly List<Phone> phones = new();

    protected AppTest(Action<JsonObject> seed = null) => Api = new(seed);

    protected Phone Launch(string dataFolder = null, string arguments = "")
    {
        var phone = new Phone(Api, dataFolder, arguments);
        phones.Add(phone);
        return phone;
    }

    /// <summary>Logs in from the first screen, remembered, and waits for the main page.</summary>
    protected Phone LoggedIn(string user = "99123456", string password = "secret1", string arguments = "")
    {
        var phone = Launch(arguments: arguments);
        phone.Tap("Log in");
        phone.Type("Mobile number", user);
        phone.Type("Password", password);
        phone.Tap("Remember me");
        phone.Tap("Log in");
        phone.Wait("Log out");
        return phone;
    }

    /// <summary>On the phone validation page: gets the SMS code for the number and validates it.</summary>
    protected void ValidatePhone(Phone phone, string number)
    {
        phone.Type("Telephone", number);
        phone.Tap("Get code");
        phone.Wait("button: Validate");
        phone.Type("Activation code", Api.SmsCode(number));
        phone.Tap("Validate");
        phone.Wait("Your phone number is validated");
    }

    public void Dispose()
    {
        foreach (var phone in phones) phone.Dispose();
        Api.Dispose();
    }
}
