/*
 * Carries an HTTP reply's numeric status code and its body text.
 */
namespace Xbp2NetService
{
	public class HttpResponse
	{
		public int StatusCode { get; set; }

		public string Content { get; set; }
	}
}
