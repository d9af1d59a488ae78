/*
 * Declares six login outcomes; Success comes last, so its underlying value is 5.
 */
namespace MibeNor.Enums
{
    internal enum LogInManagerResponse
    {
        NoInternetConnection,
        NoStoredCredentials,
        UsernameAndOrPasswordEmpty,
        ErrorFromApi,
        AccountIsNotActivated,
        Success
    }
}
