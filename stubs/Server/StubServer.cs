// Stands in for the remote web servers the app reads (its JSON API, the sites it scrapes, TripAdvisor), reached as an HTTP proxy.
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace DraviTix.Server
{
	public sealed class StubServer : IAsyncDisposable
	{
		readonly WebApplication _app;

		public Uri Address { get; }

		StubServer(WebApplication app)
		{
			_app = app;
			Address = new Uri(app.Urls.First().TrimEnd('/') + "/");
		}

		public static async Task<StubServer> StartAsync()
		{
			var builder = WebApplication.CreateEmptyBuilder(new WebApplicationOptions());
			builder.WebHost.UseKestrelCore().ConfigureKestrel(o => o.Listen(IPAddress.Loopback, 0));
			builder.Services.AddSingleton<IHostLifetime, HostedByCaller>();
			var app = builder.Build();
			app.Run(Answer);
			await app.StartAsync();
			return new StubServer(app);
		}

		public async ValueTask DisposeAsync()
		{
			await _app.StopAsync();
			await _app.DisposeAsync();
		}

		static async Task Answer(HttpContext context)
		{
			var request = context.Request;
			var path = request.Path.Value.Trim('/');
			if (path.StartsWith("img/"))
			{
				context.Response.ContentType = "image/gif";
				await context.Response.Body.WriteAsync(Gif);
				return;
			}
			var (type, body) = request.Host.Host.ToLowerInvariant() switch
			{
				"dravitix.example" when path.StartsWith("api/") => Api.Answer(path.Substring(4), request.Query),
				"tripadvisor.example" => ("text/html", Pages.TripAdvisor(path)),
				var host => ("text/html", Pages.Answer(host, path.Split('/'))),
			};
			if (body == null)
			{
				context.Response.StatusCode = 404;
				return;
			}
			context.Response.ContentType = type + "; charset=utf-8";
			await context.Response.WriteAsync(body);
		}

		// Leaves Ctrl+C and SIGTERM to the program that started the server.
		sealed class HostedByCaller : IHostLifetime
		{
			public Task WaitForStartAsync(CancellationToken cancellationToken) => Task.CompletedTask;
			public Task StopAsync(CancellationToken cancellationToken) => Task.CompletedTask;
		}

		// A transparent 1x1 GIF for every image URL on the server.
		static readonly byte[] Gif = Convert.FromBase64String("R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7");
	}
}
