/*
 * Holds a cooldown length and an optional time of last authorization, serialized under fixed
 * data-contract names so renaming the properties keeps the wire format.
 */
using System;
using System.Runtime.Serialization;

namespace Obsavio.Data
{
    [DataContract(Name = "AuthorizationCooldownData", Namespace = "http://obsavioUiService")]
    internal class AuthorizationCooldownData
    {
        public AuthorizationCooldownData(TimeSpan cooldown, DateTime? lastAuthorized)
        {
            this.Cooldown = cooldown;
            this.LastAuthorized = lastAuthorized;
        }

        [DataMember(Name = "Cooldown")] public TimeSpan Cooldown { get; set; }
        /// <summary>
        /// Nullable, so a cooldown can be stored before any authorization time exists.
        /// </summary>
        [DataMember(Name = "LastAuthorized")] public DateTime? LastAuthorized { get; set; }
    }
}
