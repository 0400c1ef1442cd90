/*
 * Exception holding only a message; the tests expect it from sending before connecting.
 */
using System;

namespace Xbp2NetService
{
	public class TcpException : Exception
	{
		public TcpException(string message)
			: base(message)
		{
		}
	}
}
