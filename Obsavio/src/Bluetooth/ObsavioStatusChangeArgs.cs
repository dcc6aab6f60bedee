/*
 * Event arguments, serialized by data contract, that carry a key's ObsavioInfo and two separate
 * flags for strong and weak range.
 */
using System;
using System.Runtime.Serialization;
using Obsavio.Data;

namespace Obsavio.Bluetooth
{
    [DataContract(Namespace = "http://obsavioUiService", Name = "ObsavioStatusChangeArgs")]
    class ObsavioStatusChangeArgs : EventArgs
    {
        [DataMember(Name = "Key")]
        public ObsavioInfo Key { get; set; }

        [DataMember(Name = "StronglyInRange")]
        public bool StronglyInRange { get; set; }

        [DataMember(Name = "WeaklyInRange")]
        public bool WeaklyInRange { get; set; }
    }
}
