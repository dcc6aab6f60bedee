/*
 * Keeps one device's record: UID and serial number, name, battery, firmware, encryption key,
 * owner, per-user preferences, clock offset, transmit power and flags. Each property has its own
 * Json.NET and data-contract names, and some use only one of the two: the encryption key and
 * Offset go only to JSON, while OffsetSeconds, NeedsRePaired and InOperation go only to the data
 * contract. Equality and hashing use UID alone.
 */
using Obsavio.Cryptography;
using Obsavio.Logging;
using Obsavio.Utilities;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace Obsavio.Data
{
    /// <summary>
    /// Contains complete information about an individual Obsavio device.
    /// </summary>
    [DataContract(Namespace = "http://obsavioUiService", Name = "Obsavio")]
    public class ObsavioInfo
    {
        /// <summary>
        /// ManufacturerCorrect accepts exactly these two ids.
        /// </summary>
        public const int OLD_PROD_MANUFACTURER_ID = 0x174; // in base 10 it's 372 
        public const int NEW_AND_CORRECT_PROD_MANUFACTURER_ID = 0x7401; // in base 10 it's 29697 
        public const string UID_LABEL = "uid";
        public static readonly TimeSpan KeyGenerationDelay = TimeSpan.FromSeconds(60);
        public static readonly TimeSpan KeyDerivationDelay = TimeSpan.FromSeconds(42);
        private static readonly Logger log = Log.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        [JsonProperty("uid")]
        [DataMember(Name = "UID")]
        internal KeyUID UID { get; set; }
        [JsonProperty("serial-number")]
        [DataMember(Name = "SerialNumber")]
        internal KeySerialNumber SerialNumber { get; set; }
        [JsonProperty("name")]
        [DataMember(Name = "Name")]
        internal string Name { get; set; }
        [JsonProperty("battery")]
        [DataMember(Name = "BatteryLevel")]
        internal int BatteryLevel { get; set; }
        [JsonProperty("frozen")]
        [DataMember(Name = "Frozen")]
        internal bool Frozen { get; set; }
        [JsonProperty("encryption-key")]
        [IgnoreDataMember]
        internal ISymmetricEncryptionKeyContainer EncryptionKey { get; set; }
        [JsonProperty("firmware-version")]
        [DataMember(Name = "FirmwareVersion")]
        internal int FirmwareVersion { get; set; }
        // use private setter to set Owner
        [JsonProperty("owner-email")]
        [IgnoreDataMember]
        private string OwnerEmail { set => Owner = new KeyOwner((VaultEmail)value); }
        /// <summary>
        /// Set directly from owner, or from JSON's owner-email, which builds an owner with only an
        /// email so NeedsFetch is true.
        /// </summary>
        [JsonProperty("owner")]
        [DataMember(Name = "Owner")]
        internal KeyOwner Owner { get; set; }
        /// <summary>
        /// Keys compare by short name ignoring case, so CORP\alice and alice share one entry.
        /// </summary>
        [JsonProperty("windows-user-prefs")]
        [DataMember(Name = "UserPrefs")]
        internal Dictionary<WindowsUserName, UserKeyPreference> UserPrefs { get; set; }
        /// <summary>
        /// Backed by OffsetSeconds, so an offset of 1.5 minutes is stored as 90.
        /// </summary>
        [JsonProperty("offset")]
        [IgnoreDataMember]
        internal TimeSpan Offset { get => TimeSpan.FromSeconds(OffsetSeconds); set => OffsetSeconds = value.TotalSeconds; }
        [JsonIgnore]
        [DataMember(Name = "OffsetSeconds")]
        internal double OffsetSeconds { get; set; }
        [JsonProperty("email-on-low-battery")]
        [DataMember(Name = "EmailOnLowBattery")]
        internal bool EmailOnLowBattery { get; set; }
        [JsonIgnore]
        [DataMember(Name = "NeedsRePaired")]
        internal bool NeedsRePaired { get; set; }
        [JsonIgnore]
        [DataMember(Name = "InOperation")]
        internal bool InOperation { get; set; }
        [JsonProperty("isMachineKey")]
        [DataMember(Name = "IsMachineKey")]
        internal bool IsMachineKey { get; set; }
        /// <summary>
        /// Json.NET builds instances through the private constructor, which runs this initializer,
        /// so JSON without txpower gives Far.
        /// </summary>
        [JsonProperty("txpower")]
        [DataMember(Name = "TxPower")]
        internal TxPowerSetting TxPower { get; set; } = TxPowerSetting.Far;

        /// <summary>
        /// Json.NET creates the object here and then assigns each property it finds by its JSON
        /// name.
        /// </summary>
        [JsonConstructor]
        private ObsavioInfo()
        {

        }

        /// <summary>
        /// Every device built here starts unfrozen and not needing re-pairing. isMachineKey is
        /// false unless passed.
        /// </summary>
        internal ObsavioInfo(KeyUID UID, KeySerialNumber serialNumber, string name, int batteryLevel, int firmwareVersion,
            ISymmetricEncryptionKeyContainer encryptionKey, KeyOwner owner, Dictionary<WindowsUserName, UserKeyPreference> userpref, TimeSpan offset, bool emailOnLowBattery, bool isMachineKey = false) : this()
        {
            Frozen = false;
            this.UID = UID;
            SerialNumber = serialNumber;
            Name = name;
            BatteryLevel = batteryLevel;
            FirmwareVersion = firmwareVersion;
            EncryptionKey = encryptionKey;
            Owner = owner;
            UserPrefs = userpref;
            Offset = offset;
            EmailOnLowBattery = emailOnLowBattery;
            NeedsRePaired = false;
            IsMachineKey = isMachineKey;
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Devices match when their UIDs hold the same 16-bit value, whatever their names or other
        /// fields.
        /// </summary>
        public static bool operator ==(ObsavioInfo a, ObsavioInfo b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if ((object)a == null || (object)b == null)
                return false;

            return a.UID == b.UID;
        }

        public static bool operator !=(ObsavioInfo a, ObsavioInfo b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is ObsavioInfo key && key == this;
        }

        public override int GetHashCode()
        {
            return UID.GetHashCode();
        }

        /// <summary>
        /// True only for the old or the new production id. Any other value, such as 0, is rejected.
        /// </summary>
        public static bool ManufacturerCorrect(ushort id)
        {
            return id == OLD_PROD_MANUFACTURER_ID || id == NEW_AND_CORRECT_PROD_MANUFACTURER_ID;
        }

        /// <summary>
        /// Copies each user's DeviceUnlock flag into a new dictionary with the same keys. UserPrefs
        /// must be set, and an empty one yields an empty result.
        /// </summary>
        public Dictionary<WindowsUserName, bool> GetDeviceUnlocks()
        {
            var result = new Dictionary<WindowsUserName, bool>();
            foreach (var k in UserPrefs.Keys)
            {
                result[k] = UserPrefs[k].DeviceUnlock;
            }
            return result;
        }
    }
}
