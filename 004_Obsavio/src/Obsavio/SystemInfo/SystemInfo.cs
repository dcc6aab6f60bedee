namespace Obsavio.SystemInfo {
    /// <summary>
    /// Numeric values order the versions, so comparisons such as &gt;= Windows8 follow release
    /// order.
    /// </summary>
    public enum WindowsVersion {
        Unsupported = 50,
        Windows7 = 70,
        Windows8 = 80,
        Windows81 = 81,
        Windows10 = 100,
        Windows10Creators = 101
    }

    public interface ISystemInfo {
        string GetOSVersion();
        string GetExtraInfo();
        WindowsVersion GetWindowsVersion();
    }
}
