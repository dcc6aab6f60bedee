/*
 * Implements the pairing manager without touching Bluetooth. Scanning does nothing, every pair
 * request reports AlreadyPaired, unpairing finishes at once, and every address counts as seen.
 */
using System.Reflection;
using System.Threading.Tasks;
using Obsavio.Logging;
using Windows.Devices.Enumeration;

namespace Obsavio.Bluetooth.Native
{
    class FakeWindowsNativeBluetoothPairingManager : WindowsNativeBluetoothPairingManager
    {
        private static readonly Logger log = Log.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        internal override void StartScanning()
        {
            
        }

        internal override void StopScanning()
        {
            
        }

        internal override Task<DevicePairingResultStatus> Pair(BluetoothHardwareAddress address)
        {
            return Task.FromResult(DevicePairingResultStatus.AlreadyPaired);
        }

        internal override Task UnPair(BluetoothHardwareAddress address)
        {
            // An already completed task, since there is nothing to wait for.
            return Task.FromResult<object>(null);
        }

        internal override bool SeenKey(BluetoothHardwareAddress address)
        {
            return true;
        }
    }
}
