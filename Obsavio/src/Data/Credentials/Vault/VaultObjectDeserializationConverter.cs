/*
 * Turns decrypted vault JSON into DecryptedVaultObject instances by dispatching on the "type"
 * field to a builder; only "credBase" is registered, and it produces a Credential. A credential
 * ID, object key and users passed to the constructor override the JSON's own values. Usage and
 * metadata entries are read through DynamicJsonTypeConverter instances. A second, error-tolerant
 * pass over the whole JSON recovers keys with no matching member as extra data. Most failures end
 * in a null result rather than an exception.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using Obsavio.Utilities;

namespace Obsavio.Data.Credentials.Vault
{
    internal class VaultObjectDeserializationConverter : JsonConverter
    {
        private static readonly Logging.Logger log = Logging.Log.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /* We may have this information externally, and they may be more
         * accurate (ie for debugging).
         */
        private readonly CredID credentialId;
        private readonly SharePackage objectKey;
        private readonly List<VaultUser> users;

        /// <summary>
        /// Maps the JSON "type" value to the builder for that entry type.
        /// </summary>
        private readonly Dictionary<string, Func<JToken, object>> knownVaultObjectTypes;
        /// <summary>
        /// Each of these converters scans its assembly for subclasses when this object is created.
        /// </summary>
        private readonly DynamicJsonTypeConverter<UsageObject> usageConverter = new DynamicJsonTypeConverter<UsageObject>();
        private readonly DynamicJsonTypeConverter<MetaPropertyBase> metaConverter = new DynamicJsonTypeConverter<MetaPropertyBase>();

        public VaultObjectDeserializationConverter(
            CredID credentialId = null,
            SharePackage objectKey = null,
            IEnumerable<VaultUser> users = null)
        {
            this.credentialId = credentialId;
            this.objectKey = objectKey;
            this.users = users?.ToList();
            knownVaultObjectTypes = new Dictionary<string, Func<JToken, object>>()
            {
                {"credBase", AssignCredential},
            };
        }

        public override bool CanRead => true; // This converter supports this function

        public override bool CanWrite => false; // This converter does not support this function

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotImplementedException();
        }

        private Credential AssignCredential(JToken json)
        {
            try
            {
                List<MetaPropertyBase> metaProperties;
                if (json["meta"] is JArray meta)
                {
                    var convertedMeta = new List<MetaPropertyBase>();
                    foreach (var metaToken in meta)
                    {
                        // Null entries, entries without a type and "usageHistory" entries are
                        // dropped. Entries that the meta converter returns as null are dropped as
                        // well.
                        if (metaToken == null || metaToken["type"] == null  || metaToken["type"].ToString() == "usageHistory")
                        {
                            continue;
                        }

                        var obj = JsonConvert.DeserializeObject<MetaPropertyBase>(metaToken.ToString(), metaConverter);
                        if (obj != null)
                        {
                            convertedMeta.Add(obj);
                        }
                    }

                    metaProperties = convertedMeta;
                }
                else
                {
                    metaProperties = new List<MetaPropertyBase>();
                    // Also writes an empty array into the token, so the full-object pass below
                    // reads meta as an array.
                    json["meta"] = new JArray();
                }

                // A missing usages key makes the JArray cast yield null and Select throw. The
                // catch below then turns that into a null result.
                var usages = ((JArray)json["usages"]).Select(x => JsonConvert.DeserializeObject<UsageObject>(x.ToString(), usageConverter)).NotNulls().ToList();

                // Parses the whole JSON as a Credential only to get its ExtraJsonData. Every parse
                // error is marked handled, so members that fail to bind are skipped. A key such as
                // "notes", which matches no member, ends up in the result.
                var extraJsonData = JsonConvert.DeserializeObject<Credential>(json.ToString(Formatting.None), new JsonSerializerSettings
                {
                    Error = (sender, args) =>
                    {
                        args.ErrorContext.Handled = true;
                    },
                }).ExtraJsonData;

                // Outer values given to the constructor win over the JSON. A missing username
                // becomes null, but a missing password throws, and the catch turns that into a
                // null result.
                return new Credential
                {
                    Usages = usages,
                    CredId = credentialId ?? new CredID(json["credId"]),
                    ObjectKey = objectKey ?? json["objKey"].ToObject<SharePackage>(),
                    Users = users ?? json["users"].ToObject<List<VaultUser>>(),
                    Username = json["username"]?.ToString(),
                    Password = json["password"].ToString(),
                    ExtraJsonData = extraJsonData,
                    Meta = metaProperties ?? new List<MetaPropertyBase>()
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        public override object ReadJson(JsonReader reader,
                                        Type objectType,
                                        object existingValue,
                                        JsonSerializer serializer)
        {
            JToken json = JToken.ReadFrom(reader);

            try
            {
                string type = json["type"]?.ToString();
                if (type == null)
                {
                    return null;
                }

                // An unregistered type throws KeyNotFoundException. The filter below does not
                // catch it, so it reaches the caller.
                return knownVaultObjectTypes[type](json);
            }
            catch (Exception e) when(e is CryptographicException or NullReferenceException or ArgumentNullException)
            {
                return null;
            }
        }

        

        public override bool CanConvert(Type objectType)
        {
            return typeof(DecryptedVaultObject).IsAssignableFrom(objectType);
        }
    }
}
