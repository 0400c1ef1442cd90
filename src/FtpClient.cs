/*
 * Performs FTP operations against one server whose host, port and credentials are fixed at
 * construction. Every operation builds its request through Request, which joins the host, port and
 * a server-relative path into an ftp URL and attaches the stored credentials. Download and List
 * read the reply stream. The other operations go through Send, which only fetches the server's
 * answer and closes it. A failing operation surfaces as a WebException from GetResponse.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Xbp2NetService
{
	public class FtpClient : IFtpClient
	{
		private readonly string hostname;
		private readonly int port;
		private readonly NetworkCredential credential;

		public FtpClient(string hostname, int port, string userName, string password)
		{
			this.hostname = hostname;
			this.port = port;
			this.credential = new NetworkCredential(userName, password);
		}

		public void Download(string remoteFile, string localFile)
		{
			using (WebResponse response = Request(remoteFile, WebRequestMethods.Ftp.DownloadFile).GetResponse())
			using (Stream file = File.Create(localFile))
			{
				response.GetResponseStream().CopyTo(file);
			}
		}

		public void Upload(string remoteFile, string localFile)
		{
			// The whole file is read into memory and written to the request stream before Send
			// fetches the reply that reports whether the upload succeeded.
			FtpWebRequest request = Request(remoteFile, WebRequestMethods.Ftp.UploadFile);
			byte[] bytes = File.ReadAllBytes(localFile);
			using (Stream requestStream = request.GetRequestStream())
			{
				requestStream.Write(bytes, 0, bytes.Length);
			}
			Send(request);
		}

		public void DeleteFile(string file)
		{
			Send(Request(file, WebRequestMethods.Ftp.DeleteFile));
		}

		public void RemoveDirectory(string directory)
		{
			Send(Request(directory, WebRequestMethods.Ftp.RemoveDirectory));
		}

		public void Rename(string currentFileNameAndPath, string newFileName)
		{
			FtpWebRequest request = Request(currentFileNameAndPath, WebRequestMethods.Ftp.Rename);
			// The new name is taken relative to the file's folder: in the tests, renaming
			// box/a.txt to b.txt leaves box/b.txt.
			request.RenameTo = newFileName;
			Send(request);
		}

		public void CreateDirectory(string newDirectory)
		{
			Send(Request(newDirectory, WebRequestMethods.Ftp.MakeDirectory));
		}

		public IList<string> List(string directory)
		{
			var names = new List<string>();
			using (WebResponse response = Request(directory, WebRequestMethods.Ftp.ListDirectory).GetResponse())
			using (var reader = new StreamReader(response.GetResponseStream()))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					// Blank lines in the listing are skipped, so they never appear as names.
					if (line.Length > 0)
					{
						names.Add(line);
					}
				}
			}
			return names;
		}

		private FtpWebRequest Request(string path, string method)
		{
			var request = (FtpWebRequest)WebRequest.Create("ftp://" + hostname + ":" + port + "/" + path);
			request.Method = method;
			request.Credentials = credential;
			return request;
		}

		private static void Send(WebRequest request)
		{
			// The reply body is not read; closing the response releases the connection.
			request.GetResponse().Close();
		}
	}
}
