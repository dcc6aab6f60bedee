/*
 * Abstract base for Windows Bluetooth pairing with a key: start and stop scanning, pair or unpair
 * by hardware address, and ask whether an address has been seen. Callers get an instance only
 * through Create, which picks the concrete class from the detected Windows version.
 */
using Obsavio.Data;
using Obsavio.Logging;
using Obsavio.SystemInfo;
using System.Collections.Concurrent;
using System.Net.NetworkInformation;
using System.Reflection;
using Windows.Devices.Enumeration;
using Windows.Devices.Radios;
using Windows.Foundation;
using System.Threading.Tasks;

namespace Obsavio.Bluetooth.Native
{
    internal abstract class WindowsNativeBluetoothPairingManager
    {
        private static readonly Logger log = Log.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        internal abstract void StartScanning();

        internal abstract void StopScanning();

        internal abstract Task<DevicePairingResultStatus> Pair(BluetoothHardwareAddress address);

        internal abstract Task UnPair(BluetoothHardwareAddress address);

        internal abstract bool SeenKey(BluetoothHardwareAddress address);

        public static WindowsNativeBluetoothPairingManager Create()
        {
            ISystemInfo sysInfo = new LegacySystemInfo();

            // Only Windows10Creators gets the Fake implementation. Every other version value,
            // Unsupported included, falls through to the Real one.
            if (sysInfo.GetWindowsVersion() == WindowsVersion.Windows10Creators)
            {
                return new FakeWindowsNativeBluetoothPairingManager();
            }

            return new RealWindowsNativeBluetoothPairingManager();
        }
    }
}
