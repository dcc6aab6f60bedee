/*
 * Per-user settings for one device: whether it locks automatically and whether it may unlock the
 * device. Both are named for Json.NET and the data contract. ObsavioInfo keeps one per Windows
 * user, and its GetDeviceUnlocks reads DeviceUnlock.
 */
using Obsavio.Utilities;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Obsavio.Data
{
    /// <summary>
    /// Optional settings that are personalized to the end user.
    /// </summary>
    [DataContract(Namespace = "http://obsavioUiService", Name = "UserKeyPreference")]
    class UserKeyPreference
    {
        [JsonProperty("autolock")]
        [DataMember(Name = "Autolock")]
        internal bool Autolock { get; set; }
        [JsonProperty("deviceUnlock")]
        [DataMember(Name = "DeviceUnlock")]
        internal bool DeviceUnlock { get; set; }

        [JsonConstructor]
        public UserKeyPreference(bool autolock, bool deviceUnlock)
        {
            Autolock = autolock;
            DeviceUnlock = deviceUnlock;
        }
    }
}
