/*
 * Writes a vault object as compact JSON of all its members. This differs from
 * DefaultDecryptedVaultObjectSerializer, which drops credId, objKey and users.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace Obsavio.Data.Credentials.Vault
{
    internal class SecondaryDecryptedVaultObjectSerializer<T> : JsonConverter
    {
        private readonly T cb;

        /// <summary>
        /// With CanRead false, Json.NET does not call ReadJson, so this converter is only used for
        /// writing.
        /// </summary>
        public override bool CanRead => false; // This converter does not support this function

        public SecondaryDecryptedVaultObjectSerializer(T cb)
        {
            this.cb = cb;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The instance captured at construction is written, not the value argument.
            JObject jo = JObject.FromObject(cb);

            writer.WriteRaw(jo.ToString(Formatting.None));
        }

        public override object ReadJson(
            JsonReader reader,
            Type objectType,
            object existingValue,
            JsonSerializer serializer)
        {
            throw new NotImplementedException();
        }

        public override bool CanConvert(Type objectType)
        {
            return typeof(T).IsAssignableFrom(objectType);
        }
    }
}
