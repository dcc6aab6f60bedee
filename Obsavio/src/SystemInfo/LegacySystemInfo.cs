/*
 * Reports operating system details from Environment: bitness as x64 or x32, the OS version string,
 * and a WindowsVersion value mapped from the major and minor version numbers.
 */
using System;

namespace Obsavio.SystemInfo
{
    public class LegacySystemInfo : ISystemInfo
    {
        public string GetExtraInfo()
        {
            return Environment.Is64BitOperatingSystem ? "x64" : "x32";
        }

        public string GetOSVersion()
        {
            return Environment.OSVersion.ToString();
        }

        public WindowsVersion GetWindowsVersion()
        {
            Version version = Environment.OSVersion.Version;
            // Only 6.1, 6.2, 6.3 and 10.0 are recognised; any other pair, such as 6.0, falls
            // through to Unsupported.
            switch (version.Major)
            {
                case 6:
                    switch (version.Minor)
                    {
                        case 1:
                            return WindowsVersion.Windows7;
                        case 2:
                            return WindowsVersion.Windows8;
                        case 3:
                            return WindowsVersion.Windows81;
                    }
                    break;
                case 10:
                    switch (version.Minor)
                    {
                        case 0:
                        {
                            int build = version.Build;
                            // Build 15063 and later map to Windows10Creators. For example,
                            // 10.0.14393 gives Windows10 and 10.0.15063 gives Windows10Creators.
                            return build < 15063 ? WindowsVersion.Windows10 : WindowsVersion.Windows10Creators;
                        }
                    }
                    break;
            }

            return WindowsVersion.Unsupported;
        }
    }
}
