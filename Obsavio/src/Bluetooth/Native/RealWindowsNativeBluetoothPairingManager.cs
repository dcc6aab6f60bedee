/*
 * Keeps a live map from hardware address to Windows DeviceInformation, filled by a DeviceWatcher
 * over association endpoints that carry one protocol id, and pairs or unpairs those devices
 * through the custom pairing API. Once StartScanning has run, the watcher's Added, Updated and
 * Removed handlers keep the map current. Pair and UnPair index the map directly, so the address
 * must already have been seen, which SeenKey can check.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using Obsavio.Logging;
using Obsavio.Utilities;
using Windows.Devices.Enumeration;
using Log = Obsavio.Logging.Log;

namespace Obsavio.Bluetooth.Native
{
    class RealWindowsNativeBluetoothPairingManager : WindowsNativeBluetoothPairingManager
    {
        private readonly Logger log;

        private readonly DeviceWatcher devWatcher;
        /// <summary>
        /// Concurrent because watcher events arrive on background threads while Pair and SeenKey
        /// read the map from callers' threads.
        /// </summary>
        private readonly ConcurrentDictionary<BluetoothHardwareAddress, DeviceInformation> deviceInfos;

        public RealWindowsNativeBluetoothPairingManager()
        {
            log = Log.GetLogger(GetType());
            deviceInfos = new ConcurrentDictionary<BluetoothHardwareAddress, DeviceInformation>();
            devWatcher = DeviceInformation.CreateWatcher(
                "System.Devices.Aep.ProtocolId:=\"{bb7bb05e-5972-42b5-94fc-76eaa7084d49}\"",
                null,
                DeviceInformationKind.AssociationEndpoint);
            // The handlers are attached before any Start, so no early Added event is missed.
            devWatcher.Added += DevWatcherOnAdded;
            devWatcher.Updated += DevWatcherOnUpdated;
            devWatcher.Removed += DevWatcherOnRemoved;
        }

        /// <summary>
        /// Start raises InvalidOperationException when the watcher is not in a startable state, for
        /// example when it is already started. That exception is ignored, so repeated calls do
        /// nothing.
        /// </summary>
        internal override void StartScanning()
        {
            try
            {
                devWatcher.Start();
            }
            catch (InvalidOperationException)
            {
                
            }
        }

        internal override void StopScanning()
        {
            try
            {
                devWatcher.Stop();
            }
            catch (InvalidOperationException)
            {

            }
        }

        internal override async Task<DevicePairingResultStatus> Pair(BluetoothHardwareAddress address)
        {
            DevicePairingResult dpr = null;
            // Makes up to ten attempts. The DeviceInformation is fetched anew each time because
            // the watcher may have replaced it. ConfirmOnly with no protection level asks only for
            // a confirmation.
            for (var i = 0; i < 10; i++)
            {
                var devInfo = deviceInfos[address];
                // The handler is added for this attempt only and removed once it has paired.
                devInfo.Pairing.Custom.PairingRequested += CustomOnPairingRequested;
                dpr = await devInfo.Pairing.Custom.PairAsync(DevicePairingKinds.ConfirmOnly, DevicePairingProtectionLevel.None);
                devInfo.Pairing.Custom.PairingRequested -= CustomOnPairingRequested;
                // AlreadyPaired together with an empty device name is treated as a stale pairing:
                // the pairing is removed and the next attempt starts after 100 ms. If all ten
                // attempts end this way, the last status, AlreadyPaired, is returned.
                if (dpr.Status == DevicePairingResultStatus.AlreadyPaired && deviceInfos[address].Name == "") //unpaired
                {
                    await UnPair(address);
                    await Task.Delay(TimeSpan.FromMilliseconds(100));
                    continue;
                }
                return dpr.Status;
            }

            return dpr.Status;
        }

        /// <summary>
        /// Accepts every pairing request, which lets the ConfirmOnly ceremony finish without user
        /// input.
        /// </summary>
        private void CustomOnPairingRequested(DeviceInformationCustomPairing sender,
            DevicePairingRequestedEventArgs args)
        {
            args.Accept();
        }

        internal override async Task UnPair(BluetoothHardwareAddress address)
        {
            await deviceInfos[address].Pairing.UnpairAsync();
        }

        private void DevWatcherOnUpdated(DeviceWatcher sender, DeviceInformationUpdate args)
        {
            deviceInfos[ParseHardwareAddressFromDeviceInformation(args.Id)]?.Update(args);
        }

        private void DevWatcherOnAdded(DeviceWatcher sender, DeviceInformation args)
        {
            // Indexer assignment inserts a new address or replaces the stored entry for one
            // already seen.
            deviceInfos[ParseHardwareAddressFromDeviceInformation(args.Id)] = args;
        }

        private void DevWatcherOnRemoved(DeviceWatcher sender, DeviceInformationUpdate args)
        {
            if (deviceInfos.ContainsKey(ParseHardwareAddressFromDeviceInformation(args.Id)))
            {
                DeviceInformation oldval;
                deviceInfos.TryRemove(ParseHardwareAddressFromDeviceInformation(args.Id), out oldval);
            }
        }

        /// <summary>
        /// Takes the part of the id after its first hyphen, parses it with ':' as separator and
        /// reverses the bytes. If parsing yields 11 22 33 44 55 66, the address stores 66 55 44 33
        /// 22 11, the same order the ulong constructor produces.
        /// </summary>
        private BluetoothHardwareAddress ParseHardwareAddressFromDeviceInformation(string id)
        {
            return new BluetoothHardwareAddress(
                Helper.StringToByteArray(id.Split('-')[1], ":").Reverse().ToArray());
        }

        internal override bool SeenKey(BluetoothHardwareAddress address)
        {
            return deviceInfos.ContainsKey(address);
        }
    }
}
