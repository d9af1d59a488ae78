namespace MibeNor.Interfaces
{
    /// <summary>
    /// Interface to initialize the device
    /// </summary>
    public interface IInitialize
    {
        /// <summary>
        /// Initializes the device.
        /// </summary>
        void InitDevice();
    }
}
