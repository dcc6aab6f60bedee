/*
 * Two serializable response shapes: a status with one payload, or a status with two. Their
 * contract names differ, BluetoothResponse and BluetoothResponse2, so both can share the one
 * namespace.
 */
using System.Runtime.Serialization;

namespace Obsavio.WCF.IPC
{
    [DataContract(Namespace = "http://obsavioUiService", Name = "BluetoothResponse")]
    internal class BluetoothResponse<T>
    {
        /// <summary>
        /// The private setter fixes the value once the constructor has run; the serializer can
        /// still fill it when a response is received.
        /// </summary>
        [DataMember(Name = "Status")]
        public BluetoothStatus Status { get; private set; }

        [DataMember(Name = "Data")]
        public T Data { get; private set; }

        public BluetoothResponse(BluetoothStatus status, T data)
        {
            this.Status = status;
            this.Data = data;
        }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "BluetoothResponse2")]
    internal class BluetoothResponse<T1, T2>
    {
        /// <summary>
        /// Same status field as the one-payload form, so callers can read the status the same way
        /// in both shapes.
        /// </summary>
        [DataMember(Name = "Status")]
        public BluetoothStatus Status { get; private set; }

        [DataMember(Name = "Data1")]
        public T1 Data1 { get; private set; }

        [DataMember(Name = "Data2")]
        public T2 Data2 { get; private set; }

        public BluetoothResponse(BluetoothStatus status, T1 data1, T2 data2)
        {
            this.Status = status;
            this.Data1 = data1;
            this.Data2 = data2;
        }
    }
}
