/*
 * Loads the page at the URL in the first argument, then prints its text in pieces of 40
 * characters, one per line.
 */
using System;
using Xbp2NetService;

namespace Example
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			var asinet = new Asinet();
			int length = asinet.LoadFromUrl(args[0]).Length;
			for (int start = 0; start < length; start += 40)
			{
				Console.WriteLine(asinet.GetString(start, 40));
			}
		}
	}
}
