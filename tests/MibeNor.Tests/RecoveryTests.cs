/*
 * Drives the forgotten-password flow that starts on the log-in page. OnStep2 launches, enters the
 * number, taps Recover and waits for the Retrieve step. The tests then read the SMS code through
 * Api.SmsCode. One test completes recovery and checks that the old password is refused and the new
 * one works. The other checks the wrong-code and password-mismatch messages, and that no
 * confirmation popup appears.
 */
using Xunit;

namespace MibeNor.Tests;

// Account recovery (forgotten password), from the log-in page.
public class RecoveryTests : AppTest
{
    Phone OnStep2()
    {
        var phone = Launch();
        phone.Tap("Log in");
        phone.Tap("Forgot password?");
        phone.Type("Telephone", "99123456");
        phone.Tap("Recover");
        // Waiting for Retrieve means the code was requested before any test asks Api for it.
        phone.Wait("Retrieve");
        return phone;
    }

    [Fact]
    public void RecoveryEndsInALogInWithTheNewPassword()
    {
        var phone = OnStep2();
        phone.Type("Activation code", Api.SmsCode("35799123456"));
        phone.Type("Password", "newpass1");
        phone.Type("Repeat password", "newpass1");
        phone.Tap("Retrieve account");
        Assert.Contains("label: Your account has been recovered", phone.Wait("popup: ConfirmAccountRecoveryPopup"));
        phone.Tap("Finish");
        phone.Wait("button: Register");

        phone.Tap("Log in");
        phone.Type("Mobile number", "99123456");
        phone.Type("Password", "secret1");
        phone.Tap("Log in");
        // After recovery the old password must be rejected.
        Assert.Contains("Wrong user name or password", phone.Wait("alert:"));
        phone.Tap("OK");
        phone.Type("Password", "newpass1");
        phone.Tap("Log in");
        Assert.Contains("label: Andreas Georgiou", phone.Wait("Log out"));
    }

    [Fact]
    public void AWrongCodeOrMismatchedPasswordsAreRefused()
    {
        var phone = OnStep2();
        var code = Api.SmsCode("35799123456");
        // Picks a code that cannot match. If the real code is 11111, 22222 is typed; otherwise
        // 11111 is typed.
        phone.Type("Activation code", code == "11111" ? "22222" : "11111");
        phone.Type("Password", "newpass1");
        phone.Type("Repeat password", "newpass1");
        phone.Tap("Retrieve account");
        Assert.Contains("label: Incorrect activation code", phone.Wait("Incorrect activation code"));
        // Only the code is corrected and the repeat changed, so the mismatch is the one error
        // left.
        phone.Type("Activation code", code);
        phone.Type("Repeat password", "newpass2");
        Assert.Contains("label: The passwords do not match", phone.Tap("Retrieve account"));
        Assert.DoesNotContain("popup:", phone.Screen);
    }
}
