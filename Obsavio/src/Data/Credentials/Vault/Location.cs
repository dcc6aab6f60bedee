/*
 * Holds a geographic position attached to browser usage history, mapping camelCase JSON keys to
 * PascalCase data contract names for the same values.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace Obsavio.Data.Credentials.Vault
{
    /// <summary>
    /// Latitude, longitude and accuracy always hold a value; the nullable fields stay null when the
    /// source leaves them out.
    /// </summary>
    [DataContract(Name = "Location", Namespace = "http://obsavioUiService")]
    internal class Location
    {
        [JsonProperty(PropertyName = "latitude")]
        [DataMember(Name = "Latitude")]
        public Double Latitude { get; set; }

        [JsonProperty(PropertyName = "longitude")]
        [DataMember(Name = "Longitude")]
        public Double Longitude { get; set; }

        /// <summary>
        /// Nullable here and in the later Double? members lets an absent JSON key stay distinct
        /// from a real 0.
        /// </summary>
        [JsonProperty(PropertyName = "altitude")]
        [DataMember(Name = "Altitude")]
        public Double? Altitude { get; set; }

        /// <summary>
        /// Accuracy is a plain Double, so a missing key reads as 0 rather than null.
        /// </summary>
        [JsonProperty(PropertyName = "accuracy")]
        [DataMember(Name = "Accuracy")]
        public Double Accuracy { get; set; }

        [JsonProperty(PropertyName = "altitudeAccuracy")]
        [DataMember(Name = "AltitudeAccuracy")]
        public Double? AltitudeAccuracy { get; set; }

        [JsonProperty(PropertyName = "heading")]
        [DataMember(Name = "Heading")]
        public Double? Heading { get; set; }

        [JsonProperty(PropertyName = "speed")]
        [DataMember(Name = "Speed")]
        public Double? Speed { get; set; }

        /// <summary>
        /// Json.NET builds instances through this constructor and then fills each member through
        /// its public setter.
        /// </summary>
        [JsonConstructor]
        public Location() { }
    }
}
