// Runs the stand-in of the remote web servers alone: prints its address and serves until Ctrl+C.
using System;
using System.Threading.Tasks;

namespace DraviTix.Server
{
	static class Program
	{
		static async Task Main()
		{
			await using var server = await StubServer.StartAsync();
			Console.WriteLine(server.Address);
			var stop = new TaskCompletionSource();
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.TrySetResult(); };
			await stop.Task;
		}
	}
}
