/*
 * Checks the running Windows version: each check requires the Win32NT platform and compares the
 * major and minor numbers from Environment.OSVersion, and each Max variant accepts every version
 * up to and including the one it names.
 */
using System;

namespace Xbp2NetService
{
	public static class Extensions
	{
		public static bool IsWindowsXp(this OperatingSystem operatingSystem)
		{
			return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor == 1;
		}

		public static bool IsWindowsVista(this OperatingSystem operatingSystem)
		{
			return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor == 0;
		}

		public static bool IsWindows7Max(this OperatingSystem operatingSystem)
		{
			// For example, version 6.1 passes and 6.2 fails, and any major version below 6 passes.
			return Environment.OSVersion.Platform == PlatformID.Win32NT && (Environment.OSVersion.Version.Major < 6 || (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor <= 1));
		}

		public static bool IsWindows8Max(this OperatingSystem operatingSystem)
		{
			return Environment.OSVersion.Platform == PlatformID.Win32NT && (Environment.OSVersion.Version.Major < 6 || (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor <= 2));
		}

		public static bool IsWindows81Max(this OperatingSystem operatingSystem)
		{
			// Versions 6.0 through 6.3 and any major version below 6 pass, while major version 10
			// fails because it is above 6.
			return Environment.OSVersion.Platform == PlatformID.Win32NT && (Environment.OSVersion.Version.Major < 6 || (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor <= 3));
		}
	}
}
