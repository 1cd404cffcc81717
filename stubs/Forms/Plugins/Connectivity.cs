// Stands in for Plugin.Connectivity (Xam.Plugin.Connectivity): network state from the device setting DEVICE_OFFLINE,
// with ConnectivityChanged raised when that setting changes, as a phone raises it when its network comes or goes.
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

        // The device's network setting has changed: the listeners hear the new state.
        public static void NetworkChanged() => ((DeviceConnectivity)Current).Changed();

        class DeviceConnectivity : IConnectivity
        {
            public bool IsConnected => Environment.GetEnvironmentVariable("DEVICE_OFFLINE") != "1";

            public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

            public void Changed() => ConnectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs { IsConnected = IsConnected });
        }
    }
}
