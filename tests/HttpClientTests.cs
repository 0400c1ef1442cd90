/*
 * Serves two scripted replies, 201 then 404, and posts twice. This checks that HttpClient sends
 * the method, Authorization, content type and UTF-8 body, and returns status and body for both
 * success and error.
 */
using System.IO;
using Xunit;

namespace Xbp2NetService.Tests
{
	public class HttpClientTests
	{
		[Fact]
		public void PostsAndReturnsStatusAndBodyEvenOnError()
		{
			string seen = null;
			string url = Server.Http(
				context =>
				{
					// Only the first request is recorded, so seen holds the first post's method,
					// headers and body.
					seen = context.Request.HttpMethod + " " + context.Request.Headers["Authorization"] + " " + context.Request.ContentType + " " + new StreamReader(context.Request.InputStream).ReadToEnd();
					context.Response.StatusCode = 201;
					return "created";
				},
				context =>
				{
					context.Response.StatusCode = 404;
					return "missing";
				});
			var client = new HttpClient();

			HttpResponse created = client.Post(url, "Bearer key", "text/plain", "zażółć");
			HttpResponse missing = client.Post(url, "Bearer key", "text/plain", "");

			Assert.Equal("POST Bearer key text/plain zażółć", seen);
			Assert.Equal(201, created.StatusCode);
			Assert.Equal("created", created.Content);
			Assert.Equal(404, missing.StatusCode);
			Assert.Equal("missing", missing.Content);
		}
	}
}
