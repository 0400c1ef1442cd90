/*
 * Asserts that none of the Windows version checks matches the running system, so the test expects
 * to run off Windows.
 */
using System;
using Xunit;

namespace Xbp2NetService.Tests
{
	public class ExtensionsTests
	{
		[Fact]
		public void NoWindowsCheckHoldsOffWindows()
		{
			OperatingSystem system = Environment.OSVersion;
			Assert.False(system.IsWindowsXp() || system.IsWindowsVista() || system.IsWindows7Max() || system.IsWindows8Max() || system.IsWindows81Max());
		}
	}
}
