/*
 * Registered as a Forms dependency, it returns MainActivity's press-twice-to-exit decision and
 * passes the toast message through.
 */
using MibeNor.Interfaces;

[assembly: Xamarin.Forms.Dependency(typeof(MibeNor.Droid.BackButtonHandler))]

namespace MibeNor.Droid
{
    class BackButtonHandler : IBackButtonPressed
    {
        public bool InterruptBackBehaviour(string message)
        {
            return MainActivity.ShouldExitApplication(message);
        }
    }
}
