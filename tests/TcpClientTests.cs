/*
 * Connects TcpClient to a loopback listener. It checks that Send throws TcpException before
 * Connect, that text goes over the wire as code page 1250 bytes, and that echoed bytes decode back
 * to the same text.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace Xbp2NetService.Tests
{
	public class TcpClientTests
	{
		[Fact]
		public void SendsAndReceivesInCodePage1250()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			const string text = "Zażółć gęślą jaźń";
			byte[] expected = Encoding.GetEncoding(1250).GetBytes(text);

			using (var client = new TcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port))
			{
				Assert.Throws<TcpException>(() => client.Send(text));
				client.Connect();
				using (NetworkStream server = listener.AcceptTcpClient().GetStream())
				{
					client.Send(text);
					byte[] received = new byte[expected.Length];
					Assert.Equal(expected.Length, server.Read(received, 0, received.Length));
					Assert.Equal(expected, received);
					server.Write(received, 0, received.Length);

					// Receive is given more room than needed (100); it returns only the bytes that
					// arrived.
					Assert.Equal(text, client.Receive(100));
					// A further Receive with no pending data is expected to give an empty string.
					Assert.Equal("", client.Receive(10));
				}
			}
			listener.Stop();
		}
	}
}
