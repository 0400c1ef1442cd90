/*
 * Posts a UTF-8 text body with the given Authorization header and content type, and returns the
 * reply's status code and body. Error replies such as 404 are returned like successes rather than
 * thrown.
 */
using System.IO;
using System.Net;
using System.Text;

namespace Xbp2NetService
{
	public class HttpClient : IHttpClient
	{
		public HttpResponse Post(string url, string authorization, string contentType, string content)
		{
			WebRequest request = WebRequest.Create(url);
			request.Method = "POST";
			request.Headers[HttpRequestHeader.Authorization] = authorization;
			request.ContentType = contentType;

			byte[] body = Encoding.UTF8.GetBytes(content);
			using (Stream requestStream = request.GetRequestStream())
			{
				requestStream.Write(body, 0, body.Length);
			}

			HttpWebResponse response;
			try
			{
				response = (HttpWebResponse)request.GetResponse();
			}
			catch (WebException e) when (e.Response != null)
			{
				response = (HttpWebResponse)e.Response;
			}

			using (response)
			using (var reader = new StreamReader(response.GetResponseStream()))
			{
				return new HttpResponse { StatusCode = (int)response.StatusCode, Content = reader.ReadToEnd() };
			}
		}
	}
}
