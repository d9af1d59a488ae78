// Stand-in for Plugin.Connectivity (CrossConnectivity.Current, IConnectivity): only the members this app
// calls. The phone stand-in (stubs/Android) installs the implementation in CrossConnectivity.Implementation.
using System;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity.Abstractions
{
    public class ConnectivityChangedEventArgs : EventArgs
    {
        public bool IsConnected { get; set; }
    }

    public delegate void ConnectivityChangedEventHandler(object sender, ConnectivityChangedEventArgs e);

    public interface IConnectivity
    {
        bool IsConnected { get; }
        event ConnectivityChangedEventHandler ConnectivityChanged;
    }
}

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        /// <summary>Set by the platform side at start.</summary>
        public static IConnectivity Implementation { get; set; }

        public static IConnectivity Current =>
            Implementation ?? throw new NotImplementedException("Plugin.Connectivity: no platform implementation installed");
    }
}
