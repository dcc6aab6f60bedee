/*
 * A shared marker string for unknown types, and an interface for JSON objects that expose a type
 * name.
 */
using Newtonsoft.Json;

namespace Obsavio.Data.Credentials.Vault
{
    internal static class DynamicJsonDefs
    {
        public const string UNKNOWN_TYPE = "<unknown>";
    }

    internal interface IDynamicJsonType
    {
        string Type { get; }
    }
}
