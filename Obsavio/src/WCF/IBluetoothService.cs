/*
 * Duplex WCF contract for Bluetooth key management. The client uses it to pair a key for a Windows
 * user, poll pairing status, list devices in pairing mode and paired keys in range, start an
 * over-the-air update, and read the adapter status. Progress, completion, failure and key presence
 * come back through IBluetoothServiceCallback. Every callback there is one-way, so the service
 * does not wait for the client to handle it.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using Obsavio.Data;
using Obsavio.WCF.IPC;
using Obsavio.Bluetooth;

namespace Obsavio.WCF
{
    [ServiceContract(Namespace = "http://obsavioUiService", Name = "IBluetoothService", CallbackContract = typeof(IBluetoothServiceCallback))]
    internal interface IBluetoothService : IIpcService
    {
        [OperationContract(IsOneWay = false)]
        Task<BluetoothResponse<bool>> PairWithKey(KeyUID uid, WindowsUserName windowsUser, byte[] recoveryKey);

        [OperationContract(IsOneWay = false)]
        PairingStatus GetPairingStatus();

        [OperationContract(IsOneWay = false)]
        BluetoothResponse<List<ScannedDevice>> GetDevicesInPairingMode();

        [OperationContract(IsOneWay = false)]
        Task<BluetoothResponse<List<ObsavioInfo>>> GetPairedKeysInRange();

        [OperationContract(IsOneWay = false)]
        BluetoothResponse<bool> OtaKey(ScannedDevice key);

        /// <summary>
        /// The wire name BluetoothSupportsNative differs from the method name, and clients bind to
        /// the wire name. The response carries both a device status and the native-support flag.
        /// </summary>
        [OperationContract(IsOneWay = false, Name = "BluetoothSupportsNative")]
        BluetoothResponse<BluetoothDeviceStatus, bool> BluetoothDeviceStatus();
    }

    [ServiceContract]
    internal interface IBluetoothServiceCallback : IIpcServiceCallback
    {
        /// <summary>
        /// Pushes the same status and native-support pair that BluetoothDeviceStatus returns.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void BluetoothDeviceStatusChanged(BluetoothDeviceStatus newStatus, bool supportsNative);

        [OperationContract(IsOneWay = true)]
        void PairingDeviceDiscovered(ScannedDevice device);

        [OperationContract(IsOneWay = true)]
        void PairingKeyNameFound(string keyName);

        /// <summary>
        /// The Send* wire names on this and the following operations separate the C# names from the
        /// contract. Changing a Name breaks existing clients.
        /// </summary>
        [OperationContract(IsOneWay = true, Name = "SendPairingProgress")]
        void PairingProgressUpdate(double progress, PairingState currentState);

        [OperationContract(IsOneWay = true, Name = "SendPairingComplete")]
        void PairingCompleted();

        [OperationContract(IsOneWay = true, Name = "SendPairingFailed")]
        void PairingFailed(PairingAbortInfo abortInfo);

        [OperationContract(IsOneWay = true, Name = "SendOtaProgress")]
        void OtaProgressUpdate(double progress, double estimatedTime);

        [OperationContract(IsOneWay = true, Name = "SendOtaComplete")]
        void OtaCompleted();

        [OperationContract(IsOneWay = true, Name = "SendOtaFailed")]
        void OtaFailed();

        [OperationContract(IsOneWay = true)]
        void ObsavioFound(ObsavioStatusChangeArgs args);

        [OperationContract(IsOneWay = true)]
        void ObsavioOutOfRange(ObsavioStatusChangeArgs args);
    }
}
