namespace MibeNor.Interfaces
{
	/// <summary>
	/// Interface to check the location service status
	/// </summary>
	public interface ILocationsManager
    {
		/// <summary>
		/// Checks the location service.
		/// </summary>
		void CheckLocationService();
    }
}
