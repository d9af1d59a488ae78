using MibeNor.Interfaces;

namespace MibeNor.Droid
{
    class BackButtonHandler : IBackButtonPressed
    {
        /// <summary>
        /// True blocks this back press and warns the user; false allows the exit.
        /// </summary>
        public bool InterruptBackBehaviour(string message)
        {
            return MainActivity.ShouldExitApplication(message);
        }
    }
}
