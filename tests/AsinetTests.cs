/*
 * Checks that Asinet returns an empty string before anything is loaded and leaves SSL 3 disabled.
 * It then checks that the loaded page text is returned and that pieces are cut by start and
 * length, with a length past the end clamped.
 */
using System.Net;
using Xunit;

namespace Xbp2NetService.Tests
{
	public class AsinetTests
	{
		[Fact]
		public void LoadsAPageAndReadsItInPieces()
		{
			var asinet = new Asinet();
			Assert.Equal("", asinet.GetString(0, 5));
			Assert.False(ServicePointManager.SecurityProtocol.HasFlag(SecurityProtocolType.Ssl3));

			string url = Server.Http(context => "Hello, world");

			Assert.Equal("Hello, world", asinet.LoadFromUrl(url));
			Assert.Equal("Hello", asinet.GetString(0, 5));
			Assert.Equal("world", asinet.GetString(7, 100));
		}
	}
}
