/*
 * Starts a pyftpdlib server as a child process, serving a fresh temporary folder with write access
 * on a free local port. The test then runs every FtpClient operation in turn. The non-ASCII text
 * proves that downloaded bytes match the uploaded ones. Afterwards the folder must be empty, and
 * deleting a missing file must throw.
 */
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

namespace Xbp2NetService.Tests
{
	public class FtpClientTests
	{
		[Fact]
		public void RoundTripThroughAServer()
		{
			string served = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
			string local = Path.GetTempFileName();
			File.WriteAllText(local, "zażółć");
			int port = Server.FreePort();
			using (Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + served) { UseShellExecute = false }))
			{
				try
				{
					// Polls up to 50 times, 100 ms apart (about 5 seconds), until the server
					// accepts a connection. If it never does, the loop ends and the first client
					// call fails.
					for (int i = 0; i < 50; i++)
					{
						try
						{
							new System.Net.Sockets.TcpClient("127.0.0.1", port).Close();
							break;
						}
						catch (System.Net.Sockets.SocketException)
						{
							Thread.Sleep(100);
						}
					}
					var client = new FtpClient("127.0.0.1", port, "anonymous", "");

					client.CreateDirectory("box");
					client.Upload("box/a.txt", local);
					Assert.Equal(new[] { "a.txt" }, client.List("box"));
					client.Rename("box/a.txt", "b.txt");
					client.Download("box/b.txt", local + ".back");
					Assert.Equal("zażółć", File.ReadAllText(local + ".back"));
					client.DeleteFile("box/b.txt");
					client.RemoveDirectory("box");

					Assert.Empty(Directory.GetFileSystemEntries(served));
					Assert.Throws<WebException>(() => client.DeleteFile("missing.txt"));
				}
				finally
				{
					// The server is killed even when an assertion fails, so no process is left
					// behind.
					server.Kill();
				}
			}
		}
	}
}
