/*
 * Reads JSON objects into one of the concrete subclasses of T, chosen by the object's "type"
 * field. The constructor scans T's assembly once and creates each non-abstract subclass through
 * its parameterless constructor to read its Type. It keeps a map from that string to the class.
 * ReadJson then looks up the JSON "type" in that map and falls back to the class registered under
 * DynamicJsonDefs.UNKNOWN_TYPE.
 */
using Obsavio.CloudClient;
using Obsavio.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Obsavio.Data.Credentials.Vault
{
    internal class DynamicJsonTypeConverter<T> : JsonConverter where T : IDynamicJsonType
    {
        private static readonly Logger log = Log.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly Dictionary<string, Type> types;

        public DynamicJsonTypeConverter()
        {
            List<Type> allTypes = new List<Type>();
            try
            {
                allTypes = typeof(T).Assembly.GetTypes().ToList();
            }
            catch (ReflectionTypeLoadException rtle)
            {
                AnonReportSender arp = new AnonReportSender();
                // A failed type load is reported and then rethrown, so the converter is never
                // built from a partly loaded assembly.
                _ = arp.SyncSendExceptionReport(rtle, "reflection", true);
                foreach (Exception ei in rtle.LoaderExceptions)
                {
                    if (ei != null) { PrintFullExceptionTrace(ei); }
                }
                throw;
            }

            // A subclass without a parameterless constructor makes First throw, and two subclasses
            // reporting the same Type string make ToDictionary throw. Either case stops
            // construction.
            this.types = allTypes
                .Where(t => t.IsSubclassOf(typeof(T)) && !t.IsAbstract)
                .Select(t => (T) t.GetConstructors().First(c => c.GetParameters().Length == 0).Invoke(new object[] { }))
                .ToDictionary(uo => uo.Type, uo => uo.GetType());
        }

        private static void PrintFullExceptionTrace(Exception e)
        {
            if (e.InnerException != null) { PrintFullExceptionTrace(e.InnerException); }
        }

        public override bool CanWrite => false; // This converter does not support this function

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotImplementedException();
        }

        public override object ReadJson(JsonReader reader,
                                                Type objectType,
                                                object existingValue,
                                                JsonSerializer serializer)
        {
            JObject jsonObject = JObject.Load(reader);
            // For {"type":"x"}, a registered x yields x's class. An unregistered x yields the
            // UNKNOWN_TYPE class if one exists. An object without "type" yields null.
            if (jsonObject["type"]?.ToString() is string type &&
                types.ContainsKey(type))
            {
                // ToObject uses a default serializer, not the one passed in.
                return jsonObject.ToObject(types[type]);
            }
            else if (jsonObject["type"]?.ToString() is string && this.types.ContainsKey(DynamicJsonDefs.UNKNOWN_TYPE))
            {
                // Go as an unknown type
                return jsonObject.ToObject(types[DynamicJsonDefs.UNKNOWN_TYPE]);
            }
            return null;
        }

        public override bool CanConvert(Type objectType)
        {
            return typeof(T).IsAssignableFrom(objectType);
        }
    }
}
