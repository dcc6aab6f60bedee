/*
 * Reads enum values from JSON without failing on unknown input, and writes them back as names.
 * ReadJson accepts a defined integer or a name in any letter case. Anything else, including a JSON
 * null, becomes null for a nullable enum. For a plain enum it becomes the member named Unknown, or
 * the first name Enum.GetNames returns if there is no such member.
 */
using System;
using System.Linq;
using Newtonsoft.Json;

namespace Obsavio.Data.Credentials.Vault
{
    internal class TolerantEnumConverter : JsonConverter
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
            // Nullable enums are claimed too, so a Nullable property gets the same lenient reading
            // as the bare enum.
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
                    // reader.Value for an integer token is a long, so a number outside the int
                    // range throws OverflowException here instead of falling back.
                    var intVal = Convert.ToInt32(reader.Value);
                    // The cast to int[] succeeds only for int-backed enums. With members Unknown =
                    // -1 and Read = 1, an input of 1 returns Read, while 5 falls through to the
                    // fallback.
                    if (((int[])Enum.GetValues(t)).Contains(intVal))
                    {
                        return Enum.Parse(t, intVal.ToString());
                    }
                    break;
                case JsonToken.String:
                    var enumText = reader.Value.ToString();
                    if (!String.IsNullOrEmpty(enumText))
                    {
                        // A case-insensitive match lets "read" find Read, and the declared
                        // spelling is what gets parsed. An empty string skips matching and goes to
                        // the fallback.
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

            // Nullable targets never get a substitute member; every unmatched input becomes null.
            if (isNullable)
            {
                return null;
            }

            // First() throws InvalidOperationException for an enum that declares no members.
            var unknownValue =
                enumNames.FirstOrDefault(n => string.Equals(n, "Unknown", StringComparison.OrdinalIgnoreCase))
                ?? enumNames.First();

            return Enum.Parse(t, unknownValue);
        }

        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {

            // Writes the enum's ToString. A defined value gives its name, so the value reads back
            // through the string branch.
            writer.WriteValue(value.ToString());

        }

        private bool IsNullableType(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>);
        }

    }
}
