namespace MibeNor.Interfaces
{
    /// <summary>
    /// Interfacce to detect back button press action
    /// </summary>
    public interface IBackButtonPressed
    {
        /// <summary>
        /// Intrerupts the back behavior.
        /// </summary>
        /// <returns><c>true</c> if Interupts the back behavior, else <c>false</c>.</returns>
        /// <param name="message">Message.</param>
        bool InterruptBackBehaviour(string message);
    }
}
