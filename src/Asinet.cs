/*
 * Downloads a URL's body as text and keeps it so later calls can cut substrings from it; GetString
 * returns an empty string until LoadFromUrl has succeeded.
 */
using System;
using System.Net;
using System.IO;

namespace Xbp2NetService
{
	public class Asinet
	{
		private string response;

		public Asinet()
		{
			ServicePointManager.Expect100Continue = true;
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls12;
		}

		public string LoadFromUrl(string url)
		{
			WebRequest request = System.Net.WebRequest.Create(url);

			// A fixed proxy is used only on Windows 8.1 or earlier.
			if (Environment.OSVersion.IsWindows81Max())
			{
				request.Proxy = new WebProxy
				{
					Address = new Uri("http://proxy.example:8889/")
				};
			}

			using (Stream dataStream = request.GetResponse().GetResponseStream())
			{
				var reader = new StreamReader(dataStream);
				response = reader.ReadToEnd();

				return response;
			}
		}

		public string GetString(int startIndex, int length)
		{
			if (response == null)
			{
				return string.Empty;
			}

			// For a 10-character response, GetString(6, 8) returns Min(4, 8) = 4 characters,
			// starting at index 6.
			return response.Substring(startIndex, Math.Min(response.Length - startIndex, length));
		}
	}
}
