/*
 * Reads enum values as leniently as the name-writing converter: a defined integer or a
 * case-insensitive name is accepted. Anything unmatched becomes null for a nullable enum,
 * otherwise Unknown or the first name. The difference is that values are written back as integers,
 * so output from either converter can be read by the other.
 */
using System;
using System.Linq;
using Newtonsoft.Json;

namespace Obsavio.Data.Credentials.Vault
{
    internal class TolerantEnumConverterInt : JsonConverter
    {
        /// <summary>
        /// Determines whether this instance can convert the specified object type.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <returns>
        ///   <c>true</c> if this instance can convert the specified object type; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanConvert(Type objectType)
        {
            Type t = (IsNullableType(objectType))
                         ? Nullable.GetUnderlyingType(objectType)
                         : objectType;
            return t.IsEnum;
        }

        public override object ReadJson(JsonReader reader, Type objectType, Object existingValue,
            JsonSerializer serializer)
        {
            bool isNullable = IsNullableType(objectType);
            Type t = isNullable ? Nullable.GetUnderlyingType(objectType) : objectType;

            var enumNames = Enum.GetNames(t);

            switch (reader.TokenType)
            {
                case JsonToken.Null:
                    break;
                case JsonToken.Integer:
                    // A JSON integer beyond the int range makes Convert.ToInt32 throw
                    // OverflowException instead of reaching the fallback.
                    var intVal = Convert.ToInt32(reader.Value);
                    // Only int-backed enums survive the int[] cast. If Read = 1 is defined, input
                    // 1 parses to Read, and an undefined 7 is treated as unmatched.
                    if (((int[])Enum.GetValues(t)).Contains(intVal))
                    {
                        return Enum.Parse(t, intVal.ToString());
                    }
                    break;
                case JsonToken.String:
                    var enumText = reader.Value.ToString();
                    if (!String.IsNullOrEmpty(enumText))
                    {
                        // The comparison ignores case, so "READ" resolves to the declared member
                        // Read. Null or empty text skips the lookup entirely.
                        var enumMatchText =
                            enumNames.FirstOrDefault(n => string.Equals(n, enumText, StringComparison.OrdinalIgnoreCase));
                        if (enumMatchText != null)
                        {
                            return Enum.Parse(t, enumMatchText);
                        }
                    }
                    break;
                default:
                    break;
            }

            // For nullable targets every unmatched token, including JSON null, yields null without
            // any default member.
            if (isNullable)
            {
                return null;
            }

            // Prefers a member named Unknown in any case. Otherwise it takes the first name from
            // Enum.GetNames, and an enum without members throws here.
            var unknownValue =
                enumNames.FirstOrDefault(n => string.Equals(n, "Unknown", StringComparison.OrdinalIgnoreCase))
                ?? enumNames.First();
            return Enum.Parse(t, unknownValue);
        }

        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {
            // Emits the numeric value. An undefined value such as (Permission)7 is written as 7,
            // and on reading it falls back rather than round-tripping.
            writer.WriteValue(Convert.ToInt32(value));
        }

        private bool IsNullableType(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>);
        }

    }
}
