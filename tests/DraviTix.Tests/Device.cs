using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using DraviTix.Core;
using DraviTix.Core.Abstractions.Services;
using DraviTix.Core.DependencyServiceInterface;
using DraviTix.Core.Translations;
using DraviTix.Droid;
using DraviTix.Server;
using MPDC.Container;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraviTix.Tests
{
    // The phone the tests run the core on: the stub server behind HttpClient.DefaultProxy, a device data folder,
    // the app's ILocalStrings and IPlatformSpecificPath, and the core's services as AppCore.Init() registers them.
    public sealed class Device : IAsyncLifetime
    {
        StubServer server;

        /// <summary>
        /// The server starts before Start, since Start calls Online, which points the default proxy
        /// at the server's address.
        /// </summary>
        public async Task InitializeAsync()
        {
            server = await StubServer.StartAsync();
            MPDCContainer.Instance.Register<ILocalStrings>(new LocalStrings());
            MPDCContainer.Instance.Register<IPlatformSpecificPath>(new PlatformSpecificPath());
            Start();
        }

        public async Task DisposeAsync()
        {
            Android.Device.Phone.Stop();
            await server.DisposeAsync();
            // Every start's folder sits under DataRoot, so this one call removes the data of all
            // starts in the run.
            Directory.Delete(DataRoot, true);
        }

        // One folder per test run: runs side by side (several checkouts on one machine) keep out of each other's data.
        static readonly string DataRoot = Path.Combine(Path.GetTempPath(), "dravitix-tests-" + Guid.NewGuid().ToString("N"));

        // A phone start: a fresh data folder (or the same, to read back what the last start stored), network up,
        // the language read anew from the phone (English on a fresh one), the core's services registered anew
        // (new singletons, nothing cached in memory).
        public void Start(bool keepData = false)
        {
            // With keepData, DEVICE_DATA stays as the last start left it. The first Start of a
            // fixture has keepData false, so the variable is always set before a start reads it.
            if (!keepData)
                Environment.SetEnvironmentVariable("DEVICE_DATA", Path.Combine(DataRoot, Guid.NewGuid().ToString("N")));
            Online();
            // A static that outlives starts: a test that set it would otherwise carry it into the
            // next start.
            AppCore.IsFirstLoadedWithoutInternet = false;
            // Clearing the private static field makes the next WordsOptions.Instance build a new
            // object, so the language is read again from the current data folder.
            typeof(WordsOptions).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // Built here, so the new instance exists before AppCore.Init runs.
            _ = WordsOptions.Instance;
            // A new process: AppCore.Init has not run yet (in the app it registers once, MainActivity's call keeps the caches).
            typeof(AppCore).GetField("initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            AppCore.Init();
        }

        // The app started on the stand-in phone (its launcher, IntroActivity) after Start(keepData); it prints nothing,
        // Phone.Log keeps its toasts, external intents and errors.
        public void StartPhone(bool keepData = false)
        {
            Start(keepData);
            // a new process: the app's shared state (lists, filters, selection, position) starts empty
            var fresh = new Information();
            // Only writable properties are reset from the new Information; read-only ones keep
            // what the last start left.
            foreach (var p in typeof(Information).GetProperties().Where(p => p.CanWrite))
                p.SetValue(Information.Instance, p.GetValue(fresh));
            // Output and log are cleared so a test sees only what this start produced.
            Android.Device.Phone.Out = null;
            Android.Device.Phone.Log.Clear();
            Android.Device.Phone.Start(typeof(DraviTix.Droid.Resource).Assembly);
        }

        public void Online()
        {
            Environment.SetEnvironmentVariable("DEVICE_OFFLINE", null);
            // Requests that use the default proxy now reach the stub server, whatever host their
            // URL names.
            HttpClient.DefaultProxy = new WebProxy(server.Address);
            Plugin.Connectivity.CrossConnectivity.NetworkChanged();
        }

        // Network down: connectivity says so (and tells its listeners) and requests fail.
        public void Offline()
        {
            // The variable and the proxy change before NetworkChanged, so listeners told of the
            // change already see the network down.
            Environment.SetEnvironmentVariable("DEVICE_OFFLINE", "1");
            ServerDown();
            Plugin.Connectivity.CrossConnectivity.NetworkChanged();
        }

        // The network is up but the servers do not answer: requests go to a closed port.
        public void ServerDown()
        {
            // Port 0 lets the system pick a free port. Stopping the listener at once leaves that
            // port closed, so connections to it are refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            HttpClient.DefaultProxy = new WebProxy($"http://127.0.0.1:{port}/");
        }

        public static T Get<T>() => MPDCContainer.Instance.Get<T>();
    }

    /// <summary>
    /// Test classes in the "Device" collection share one Device. With parallelization turned off
    /// for the assembly, they run one at a time against the same static proxy and container.
    /// </summary>
    [CollectionDefinition("Device")]
    public class DeviceCollection : ICollectionFixture<Device>
    {
    }
}
