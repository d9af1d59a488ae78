namespace MibeNor.Interfaces
{
    /// <summary>
    /// Interface to show the activity indicator in the upper Toolbar of the native live
    /// </summary>
    public interface IToolbarActivityIndicator
    {
        /// <summary>
        /// Passing true shows the toolbar busy indicator and false hides it.
        /// </summary>
        void ShowActivityIndicator( bool show );
    }
}
