using Obsavio.Utilities;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Obsavio.Data
{
    /// <summary>
    /// The proximity of a paired key required for an operating system action to cause a key state to become "authenticated".
    /// </summary>
    [DataContract(Namespace = "http://obsavioUiService", Name = "RSSIThresholds")]
    class RSSIThresholds
    {
        [JsonProperty("inRangeThreshold")]
        [DataMember(Name = "InRangeThreshold")]
        internal double InRangeThreshold { get; set; }
        [JsonProperty("closeThreshold")]
        [DataMember(Name = "CloseThreshold")]
        internal double CloseThreshold { get; set; }

        /// <summary>
        /// Json.NET binds the constructor parameters to "inRangeThreshold" and "closeThreshold".
        /// </summary>
        [JsonConstructor]
        internal RSSIThresholds(double inRangeThreshold, double closeThreshold)
        {
            InRangeThreshold = inRangeThreshold;
            CloseThreshold = closeThreshold;
        }
    }
}
