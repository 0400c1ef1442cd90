/*
 * Reads localized button captions from the string resources of user32.dll. When the lookup fails,
 * it falls back to the given English text. Every property access repeats the lookup, because
 * nothing is cached.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Xbp2NetService
{
    internal static class StandardWindowsString
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr GetModuleHandle(string lpModuleName);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int LoadString(IntPtr hInstance, uint uID, StringBuilder lpBuffer, int nBufferMax);

        public static string OK { get => Load("user32.dll", 800, "OK"); }
        public static string Cancel { get => Load("user32.dll", 801, "Cancel"); }
        public static string Abort { get => Load("user32.dll", 802, "Abort"); }
        public static string Retry { get => Load("user32.dll", 803, "Retry"); }
        public static string Ignore { get => Load("user32.dll", 804, "Ignore"); }
        public static string Yes { get => Load("user32.dll", 805, "Yes"); }
        public static string No { get => Load("user32.dll", 806, "No"); }

        public static string Load(string libraryName, uint id, string defaultText)
        {
            // GetModuleHandle does not load the library, so a module that is not already mapped
            // returns zero and gives the default.
            var hModule = GetModuleHandle(libraryName);
            if (hModule == IntPtr.Zero)
            {
                return defaultText;
            }
            var sb = new StringBuilder(1024);
            // A zero or negative count means there is no such string or an error occurred. Longer
            // strings are truncated to fit the buffer.
            if (LoadString(hModule, id, sb, sb.Capacity) <= 0)
            {
                return defaultText;
            }
            return sb.ToString();
        }
    }
}
