// The start (stands in for a phone with the app installed): the stub server behind HttpClient.DefaultProxy, the
// device settings, the app's launcher activity on the stand-in phone, then one command a line from standard input.
using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using Android.Device;
using DraviTix.Server;

namespace DraviTix.Device
{
    static class Program
    {
        static async Task Main()
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            await using var server = await StubServer.StartAsync();
            HttpClient.DefaultProxy = new WebProxy(Environment.GetEnvironmentVariable("DEVICE_OFFLINE") == "1" ? ClosedPort() : server.Address);

            Phone.Start(typeof(DraviTix.Droid.Resource).Assembly);
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                try
                {
                    var screen = Phone.Command(line);
                    if (screen != null)
                        Console.WriteLine(screen);
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e.Message);
                }
            }
            Phone.Stop();
        }

        // A loopback port nobody listens on: requests through it fail as with no network.
        static Uri ClosedPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return new Uri($"http://127.0.0.1:{port}/");
        }
    }
}
