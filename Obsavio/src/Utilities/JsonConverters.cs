/*
 * Json.NET converters that change how values appear in JSON. StoreValueAsStringConverter writes a
 * T as a JSON string through its Serialize function and reads any token back by passing the
 * token's text to Deserialize. Its ushort subclass uses four uppercase hex digits.
 * MillisecondUnixTimeConverter stores a DateTime as a millisecond Unix timestamp number.
 */
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Obsavio.Utilities
{
    /// <summary>
    /// CanConvert accepts T and any type assignable to it. WriteJson writes nothing for a value
    /// that is not a T.
    /// </summary>
    internal abstract class StoreValueAsStringConverter<T> : JsonConverter
    {
        protected virtual Func<T, string> Serialize { get; } = o => o.ToString();
        protected abstract Func<string, T> Deserialize { get; }

        public override bool CanRead => true;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (!(value is T)) return;
            writer.WriteValue(Serialize((T)value));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
            JsonSerializer serializer)
        {
            var token = JToken.ReadFrom(reader);
            return Deserialize(token.ToString());
        }

        public override bool CanConvert(Type objectType)
        {
            return typeof(T).IsAssignableFrom(objectType);
        }
    }

    internal class StoreUshortAsStringConverter : StoreValueAsStringConverter<ushort>
    {
        /// <summary>
        /// Parses hex, so "0102" reads back as 258, the value that Serialize writes as "0102".
        /// </summary>
        protected override Func<string, ushort> Deserialize => s => ushort.Parse(s, NumberStyles.HexNumber);

        protected override Func<ushort, string> Serialize => v => v.ToString("X4");

        /// <summary>
        /// A plain JSON number is the value itself, not hex digits.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return reader.TokenType == JsonToken.Integer ? Convert.ToUInt16(reader.Value) : base.ReadJson(reader, objectType, existingValue, serializer);
        }
    }

    public class MillisecondUnixTimeConverter : DateTimeConverterBase
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            long timestamp;
            if (value is DateTime dt)
                timestamp = dt.ToUnixTimeMilli();
            else
                throw new Exception("Expected date object value.");
            writer.WriteValue(timestamp);
        }

        /// <summary>
        /// Integer tokens are read as millisecond timestamps. Float tokens are first rounded to a
        /// whole number by Convert.ToInt64, and every other token, including null, throws.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
            JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Integer)
                return ((long)reader.Value).FromUnixTimeMilli();
            if (reader.TokenType == JsonToken.Float)
                return Convert.ToInt64(reader.Value).FromUnixTimeMilli();
            throw new Exception("Wrong Token Type");
        }
    }
}
