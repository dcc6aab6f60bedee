/*
 * Describes an account subscription: state, grace period, expiry, account code, plans and type,
 * each named for both Json.NET and the data contract. needsToRenew sorts state strings into renew
 * or not. The nested converter writes out the Subscription it was constructed with as raw JSON.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obsavio.Data
{
    [DataContract(Namespace = "http://obsavioUiService", Name = "Subscription")]
    class Subscription
    {
        [JsonProperty(PropertyName = "state")]
        [DataMember(Name = "State")]
        public string State { get; set; }
        [JsonProperty(PropertyName = "grace_period")]
        [DataMember(Name = "GracePeriod")]
        public bool GracePeriod { get; set; }
        [JsonProperty(PropertyName = "expires")]
        [DataMember(Name = "Expires")]
        public long expires { get; set; }
        [JsonProperty(PropertyName = "account_code")]
        [DataMember(Name = "AccountCode")]
        public string AccountCode { get; set; }
        [JsonProperty(PropertyName = "plans")]
        [DataMember(Name = "Plans")]
        public List<string> Plans { get; set; }
        [JsonProperty(PropertyName = "type")]
        [DataMember(Name = "Type")]
        public string Type { get; set; }

        /// <summary>
        /// Only State, GracePeriod and expires feed the hash. Plans, AccountCode and Type leave it
        /// unchanged.
        /// </summary>
        public override int GetHashCode()
        {
            return State.GetHashCode() + GracePeriod.GetHashCode() + expires.GetHashCode();
        }

        /// <summary>
        /// Json.NET supplies state, grace_period and expires through these parameters. Plans start
        /// as ECHO and VAULT, and Type starts as INDIVIDUAL.
        /// </summary>
        [JsonConstructor]
        public Subscription(string state, bool gracePeriod, long expires)
        {
            State = state;
            GracePeriod = gracePeriod;
            this.expires = expires;
            Plans = new List<string>();
            Plans.Add("ECHO");
            Plans.Add("VAULT");
            Type = "INDIVIDUAL";
        }

        /// <summary>
        /// Matches exactly and case-sensitively. Lifetime, active and trial need no renewal;
        /// canceled, expired, failed and paused do. Any other state, including null, returns false.
        /// </summary>
        public bool needsToRenew()
        {
            if (State == "lifetime" || State == "active" || State == "trial")
                return false;
            if (State == "canceled" || State == "expired" || State == "failed" || State == "paused")
                return true;
            return false;
        }

        internal class SubscriptionConverter : JsonConverter
        {
            private readonly Subscription cb;
            public SubscriptionConverter(Subscription cb)
            {
                this.cb = cb;
            }

            public override bool CanConvert(Type objectType)
            {
                // Accepts Subscription and any type derived from it.
                return typeof(Subscription).IsAssignableFrom(objectType);
            }


            public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
                                        JsonSerializer serializer)
            {
                // Reading throws, so this converter can only write.
                throw new NotSupportedException();
            }


            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                // Serializes the stored instance rather than the value argument, and inserts the
                // resulting text into the output unchanged.
                var jdoc = JObject.FromObject(cb);
                writer.WriteRaw(jdoc.ToString(Formatting.None));
            }
        }
    }
}
