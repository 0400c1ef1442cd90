/*
 * Sends and receives text over a TCP socket. Connect opens the connection, Send writes encoded
 * text, and Receive returns the bytes from one read, decoded. Send and Receive throw TcpException
 * when no socket is held. Dispose or the finalizer closes the socket and clears the field.
 */
using System;
using System.IO;
using System.Text;
using System.Net.Sockets;

namespace Xbp2NetService
{
	public class TcpClient : ITcpClient, IDisposable
	{
		private readonly string hostname;
		private readonly int port;
		private readonly Encoding encoding;
		private System.Net.Sockets.TcpClient tcpClient;

		public TcpClient(string hostname, int port)
			: this(hostname, port, Encoding.GetEncoding(1250))
		{
		}

		public TcpClient(string hostname, int port, Encoding encoding)
		{
			this.hostname = hostname;
			this.port = port;
			this.encoding = encoding;
		}

		~TcpClient()
		{
			this.Dispose(false);
		}

		public void Connect()
		{
			tcpClient = new System.Net.Sockets.TcpClient();
			tcpClient.Connect(hostname, port);
		}

		public void Disconnect()
		{
			if (tcpClient != null)
			{
				tcpClient.Close();
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (tcpClient != null)
			{
				tcpClient.Close();
				tcpClient = null;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public void Send(string messageToSend)
		{
			if (tcpClient == null)
			{
				throw new TcpException("Nie podłączony");
			}

			NetworkStream networkStream = tcpClient.GetStream();
			Byte[] bytesToSend = encoding.GetBytes(messageToSend);

			networkStream.Write(bytesToSend, 0, bytesToSend.Length);
		}

		public string Receive(int timeout)
		{
			if (tcpClient == null)
			{
				throw new TcpException("Nie podłączony");
			}

			try
			{
				NetworkStream networkStream = tcpClient.GetStream();
				// ReadTimeout is in milliseconds, so a timeout of 50 gives 500 ms.
				networkStream.ReadTimeout = 10 * timeout;

				byte[] buffer = new byte[tcpClient.ReceiveBufferSize];
				// One Read returns whatever has arrived, up to the buffer size, so a longer
				// message can come back in parts.
				int bytesReceived = networkStream.Read(buffer, 0, tcpClient.ReceiveBufferSize);

				return encoding.GetString(buffer, 0, bytesReceived);
			}
			catch (IOException)
			{
				// A read timeout surfaces as an IOException and yields an empty string.
				return "";
			}
		}
	}
}
