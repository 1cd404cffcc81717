// Stands in for Plugin.Connectivity (Xam.Plugin.Connectivity): network state from the device setting DEVICE_OFFLINE.
using System;

namespace Plugin.Connectivity.Abstractions
{
    public class ConnectivityChangedEventArgs : EventArgs
    {
        public bool IsConnected { get; set; }
    }

    public interface IConnectivity
    {
        bool IsConnected { get; }
        event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
    }
}

namespace Plugin.Connectivity
{
    using Plugin.Connectivity.Abstractions;

    public static class CrossConnectivity
    {
        public static IConnectivity Current { get; } = new DeviceConnectivity();

        class DeviceConnectivity : IConnectivity
        {
            public bool IsConnected => Environment.GetEnvironmentVariable("DEVICE_OFFLINE") != "1";

            public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
        }
    }
}
