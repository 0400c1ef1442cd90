/*
 * Helpers for local test servers. FreePort picks an unused loopback port. Http runs a one-shot
 * HTTP listener on a background thread that answers requests in order with the given functions.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Xbp2NetService.Tests
{
	internal static class Server
	{
		public static int FreePort()
		{
			// Binding port 0 makes the system choose an unused port. The listener is stopped so
			// that the caller can bind that port itself.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		/// <summary>
		/// Answers one request with each function's text, then stops; returns the URL it listens on.
		/// </summary>
		public static string Http(params Func<HttpListenerContext, string>[] answers)
		{
			string url = "http://127.0.0.1:" + FreePort() + "/";
			var listener = new HttpListener();
			listener.Prefixes.Add(url);
			listener.Start();
			new Thread(() =>
			{
				foreach (var answer in answers)
				{
					// GetContext blocks until the next request arrives. The thread therefore
					// serves exactly as many requests as there are answers, then closes the
					// listener.
					HttpListenerContext context = listener.GetContext();
					byte[] body = Encoding.UTF8.GetBytes(answer(context));
					context.Response.ContentLength64 = body.Length;
					// The explicit length plus Connection: close ends each reply, so the client
					// opens a fresh connection for the next request.
					context.Response.KeepAlive = false;
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
				}
				listener.Close();
			}).Start();
			return url;
		}
	}
}
