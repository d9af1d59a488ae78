namespace MibeNor.Interfaces
{
	/// <summary>
	/// Interface to get the app version
	/// </summary>
	public interface IAppVersionProvider
    {
		/// <summary>
		/// The readial app version
		/// </summary>
		/// <value>The app version.</value>
		string AppVersion { get;}
    }
}
