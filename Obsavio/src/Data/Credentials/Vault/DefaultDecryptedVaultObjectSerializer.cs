/*
 * Writes a vault object as compact JSON without the credId, objKey and users keys. Those are the
 * values EncryptedVaultObject keeps beside its encrypted data and passes back in when reading.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace Obsavio.Data.Credentials.Vault
{
    internal class DefaultDecryptedVaultObjectSerializer<T> : JsonConverter
    {
        private readonly T cb;

        public override bool CanRead => false; // This converter does not support this function

        public DefaultDecryptedVaultObjectSerializer(T cb)
        {
            this.cb = cb;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Serializes the instance given to the constructor; the value argument is not used.
            JObject jo = JObject.FromObject(cb);

            jo.Remove("credId");
            jo.Remove("objKey");
            jo.Remove("users");

            // FromObject uses a default serializer, so settings on the serializer passed in do not
            // shape this output.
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
