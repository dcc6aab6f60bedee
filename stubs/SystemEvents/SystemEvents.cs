// Stand-in for Microsoft.Win32.SystemEvents' power notifications, compiled into the credential
// provider only where the OS is not Windows (where the real class throws
// PlatformNotSupportedException). Nothing here reports suspend or resume, so it never fires.
namespace Microsoft.Win32
{
    public enum PowerModes
    {
        Resume = 1,
        StatusChange = 2,
        Suspend = 3
    }

    public class PowerModeChangedEventArgs : EventArgs
    {
        public PowerModeChangedEventArgs(PowerModes mode) { Mode = mode; }

        public PowerModes Mode { get; }
    }

    public delegate void PowerModeChangedEventHandler(object sender, PowerModeChangedEventArgs e);

    public static class SystemEvents
    {
        public static event PowerModeChangedEventHandler PowerModeChanged;
    }
}
