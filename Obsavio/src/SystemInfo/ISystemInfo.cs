/*
 * OS version reporting: free-form version and extra-info strings, plus a coarse WindowsVersion
 * value.
 */
namespace Obsavio.SystemInfo
{
    public interface ISystemInfo
    {
        string GetOSVersion();
        string GetExtraInfo();
        WindowsVersion GetWindowsVersion();
    }

    public enum WindowsVersion
    {
        Unsupported = 50,
        Windows7 = 70,
        Windows8 = 80,
        Windows81 = 81,
        Windows10 = 100,
        /// <summary>
        /// This is the only value for which WindowsNativeBluetoothPairingManager.Create returns the
        /// Fake pairing manager.
        /// </summary>
        Windows10Creators = 101
    }
}
