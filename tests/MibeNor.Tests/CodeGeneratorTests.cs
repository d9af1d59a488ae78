/*
 * Checks the SMS code rules through the static CodeGenerator and Settings, whose shared state
 * makes each test depend on the order of its steps; the static constructor sends anything kept
 * under local application data to a fresh temporary folder.
 */
using MibeNor.Classes.Static;
using MibeNor.Classes.UserToolsResponses;
using MibeNor.Helpers;
using Xunit;

namespace MibeNor.Tests;

// The SMS code rules that registration and account recovery rest on.
public class CodeGeneratorTests
{
    static CodeGeneratorTests() => Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory().FullName);

    [Fact]
    public void ACodeStaysValidThirtyMinutesForTheSamePhoneOnly()
    {
        var code = CodeGenerator.GetCode("35799000001");
        Assert.Matches("^[0-9]{5}$", code);
        Assert.Equal(code, CodeGenerator.GetCode("35799000001"));

        var other = CodeGenerator.GetCode("35799000002");
        Assert.NotEqual(code, other);
        // Making a code for another number means the first number no longer counts as recently
        // created.
        Assert.False(CodeGenerator.IsCodeRecentlyCreated("35799000001"));

        // Backdating creation by 30 minutes makes the code expire, so a new one is drawn for the
        // same number.
        Settings.ValidationCodeCreatedTime = DateTime.UtcNow.AddMinutes(-30);
        Assert.False(CodeGenerator.IsCodeRecentlyCreated("35799000002"));
        Assert.NotEqual(other, CodeGenerator.GetCode("35799000002"));
    }

    [Fact]
    public void ACodeIsSentAgainOnlyWhenTheLastSendFailed()
    {
        CodeGenerator.GetCode("35799000003");
        // A failed send leaves that number due for another send.
        CodeGenerator.AddApiResponse(new SuccessResponse { IsSuccess = false });
        Assert.True(CodeGenerator.ShouldSendValidationCode("357", "99000003"));

        CodeGenerator.AddApiResponse(new SuccessResponse { IsSuccess = true });
        Assert.False(CodeGenerator.ShouldSendValidationCode("357", "99000003"));
        Assert.True(CodeGenerator.ShouldSendValidationCode("357", "99000004"));
    }
}
