/*
 * Models the places a vault item can be used. Each place is a UsageObject with a type tag and a
 * display string: a website URL, an Android package, an alias, a display-only name, a passkey, an
 * OTP auth URI, or an unrecognised type kept as UnknownUsage. As with the meta classes, each type
 * is mapped for both JSON and DataContract serialization, and extension data and autofill JSON
 * pass through the DataContract path as strings. WebUsageObject derives its domain forms, display
 * name and validity from ParsedWebUsage whenever its URL is set. Web objects compare equal by URL
 * and Android objects by package name.
 */
using Obsavio.Data.Passkeys;
using Obsavio.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using static Obsavio.Utilities.Helper;

namespace Obsavio.Data.Credentials.Vault
{
    /// <summary>
    /// Every concrete usage class must be listed here for DataContract serialization to accept it
    /// wherever a UsageObject is declared.
    /// </summary>
    [DataContract(Namespace = "http://obsavioUiService", Name = "UsageObject")]
    [KnownType(typeof(WebUsageObject))]
    [KnownType(typeof(AndroidUsageObject))]
    [KnownType(typeof(AliasUsageObject))]
    [KnownType(typeof(UnknownUsage))]
    [KnownType(typeof(NameUsageObject))]
    [KnownType(typeof(PasskeyUsageObject))]
    [KnownType(typeof(OTPAuthUsageObject))]
    public abstract class UsageObject : IDynamicJsonType
    {

        [JsonProperty("type"), DataMember(Name = "Type")]
        public abstract string Type { get; protected set; }

        /// <summary>
        /// Not serialized on either path; each subclass computes it from its stored fields.
        /// </summary>
        [JsonIgnore, IgnoreDataMember]
        /// <summary>
        /// A string that can be displayed to the user in the UI
        /// </summary>
        public abstract string DisplayName { get; }
        // JsonExtensionData is not currently supported in DataContract Serialization
        [JsonExtensionData, IgnoreDataMember]
        public IDictionary<string, Newtonsoft.Json.Linq.JToken> ExtraJsonData { get; set; }
        // Only for Serialization
        [JsonIgnore, DataMember(Name = "RawExtraJsonData")]
        public string RawExtraJsonData
        {
            get
            {
                // Works the same way as MetaPropertyBase.RawExtraJsonData: the DataContract path
                // stores unmapped JSON keys as one JSON string, and the setter turns that string
                // back into the dictionary.
                return JsonConvert.SerializeObject(ExtraJsonData, new KeyValuePairConverter());
            }
            set
            {
                ExtraJsonData = JsonConvert.DeserializeObject<IDictionary<string, Newtonsoft.Json.Linq.JToken>>(value);
            }
        }

    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "WebUsageObject")]
    class WebUsageObject : UsageObject
    {
        /// <summary>
        /// A fixed tag; any incoming type value is discarded by the empty setter.
        /// </summary>
        public override string Type { get { return "credWeb"; } protected set { } }

        private string _URL;
        [JsonProperty("url"), DataMember(Name = "URL")]
        internal string URL
        {
            get { return _URL; }
            // Every assignment, including those made during deserialization, reparses the URL and
            // refreshes the derived fields. That is why DomainTLD, SubdomainDomainTLD, IsValid and
            // the display name need no storage of their own.
            set
            {
                // A null or empty URL is stored as "" and returns before parsing, so the derived
                // fields keep their previous values, which on a new object are null and false.
                if (String.IsNullOrEmpty(value)) { _URL = ""; return;}
                _URL = value;
                var parsed = new ParsedWebUsage(value);
                SubdomainDomainTLD = parsed.BuildString(true);
                DomainTLD = parsed.BuildString(false);
                _DisplayName = parsed.GetPrettyName();
                IsValid = parsed.valid;
            }
        }
        [JsonProperty("navigateUrl"), DataMember(Name = "NavigateUrl")]
        internal string NavigateUrl { get; set; }
        /// <summary>
        /// Not serialized; the URL setter recomputes it from the URL.
        /// </summary>
        internal string DomainTLD { get; set; }
        internal string SubdomainDomainTLD { get; set; }

        internal bool IsValid { get; set; }

        private string _DisplayName { get; set; }

        public override string DisplayName
        {
            get
            {
                return _DisplayName;
            }
        }

        [JsonProperty("autofillData"), IgnoreDataMember]
        internal JObject AutoFillData { get; set; }
        /// <summary>
        /// Private, but DataContract serialization still writes it, keeping the autofill JObject as
        /// its JSON text. A null or empty string restores AutoFillData as null.
        /// </summary>
        [JsonIgnore, DataMember(Name = "StringifiedAutoFillData")]
        private string StringifiedAutoFillData
        {
            get
            {
                return AutoFillData?.ToString();
            }
            set
            {
                AutoFillData = String.IsNullOrEmpty(value) ? null : JObject.Parse(value);
            }
        }

        [JsonConstructor]
        internal WebUsageObject(string URL, string NavigateUrl = null, 
            JObject AutoFillData = null) : base()
        {
            this.URL = URL;
            this.NavigateUrl = NavigateUrl ?? URL;
            this.AutoFillData = AutoFillData;
        }

        public WebUsageObject() : base() { }

        /// <summary>
        /// Equality depends only on URL, so two objects that differ only in NavigateUrl or autofill
        /// data count as equal. GetHashCode uses the same field to stay consistent with this.
        /// </summary>
        public override bool Equals(Object o)
        {
            var obj = o as WebUsageObject;
            if (obj == null)
            {
                return false;
            }

            return obj.URL == this.URL;
        }

        public override int GetHashCode()
        {
            return this.URL.GetHashCode();
        }
    }
    /// <summary>
    /// Copies the subdomain, domain and TLD out of a ParsedWebUsage into a plain object.
    /// </summary>
    class WebUsageObjectParsedURL
    {
        public string Subdomain { get; set; }
        public string Domain { get; set; }
        public string TLD { get; set; }

        public WebUsageObjectParsedURL(ParsedWebUsage parsed)
        {
            Subdomain = parsed.SubDomain;
            Domain = parsed.Domain;
            TLD = parsed.TLD;
        }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "AndroidUsageObject")]
    class AndroidUsageObject : UsageObject
    {
        public override string Type { get { return "credAndroid"; } protected set { } }

        [JsonProperty("packageName")]
        [DataMember(Name = "PackageName")]
        internal string PackageName { get; set; }
        [JsonProperty("prettyName")]
        [DataMember(Name = "PrettyName")]
        internal string PrettyName { get; set; }

        /// <summary>
        /// Returns the stored pretty name as it is, so the display string comes from the data and
        /// is not derived from the package name.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return PrettyName;
            }
        }

        [JsonProperty("autofillData"), IgnoreDataMember]
        internal JObject AutoFillData { get; set; }
        [JsonIgnore, DataMember(Name = "StringifiedAutoFillData")]
        private string StringifiedAutoFillData
        {
            get
            {
                return AutoFillData?.ToString();
            }
            set
            {
                AutoFillData = String.IsNullOrEmpty(value) ? null : JObject.Parse(value);
            }
        }

        [JsonConstructor]
        internal AndroidUsageObject(string packageName, string prettyName, 
            JObject autoFillData = null) : base()
        {
            PackageName = packageName;
            PrettyName = prettyName;
            AutoFillData = autoFillData;
        }

        public AndroidUsageObject() : base() { }

        /// <summary>
        /// Two objects are equal when their package names match, whatever their pretty names or
        /// autofill data.
        /// </summary>
        public override bool Equals(Object o)
        {
            var obj = o as AndroidUsageObject;
            if (obj == null)
            {
                return false;
            }
            return obj.PackageName == this.PackageName;
        }

        public override int GetHashCode()
        {
            return this.PackageName.GetHashCode();
        }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "AliasUsageObject")]
    class AliasUsageObject : UsageObject
    {
        [JsonProperty("alias")]
        [DataMember(Name = "Alias")]
        internal string Alias { get; set; }

        public override string DisplayName
        {
            get
            {
                return Alias;
            }
        }

        public override string Type { get { return "alias"; } protected set { } }

        [JsonConstructor]
        internal AliasUsageObject(string alias) : base()
        {
            Alias = alias;
        }

        public AliasUsageObject() : base() { }
    }

    /// <summary>
    /// The DataContract name here is "UnknownObject", which differs from the class name.
    /// </summary>
    [DataContract(Namespace = "http://obsavioUiService", Name = "UnknownObject")]
    class UnknownUsage : UsageObject
    {
        /// <summary>
        /// The tag is stored rather than fixed, so an unrecognised type is written back unchanged.
        /// </summary>
        [JsonProperty("type"), DataMember(Name = "Type")]
        public override string Type { get; protected set; }

        /// <summary>
        /// An unknown usage shows an empty string in the UI.
        /// </summary>
        public override string DisplayName => "";

        public UnknownUsage() : base()
        {
            Type = DynamicJsonDefs.UNKNOWN_TYPE;
        }

        [JsonConstructor]
        public UnknownUsage(String type) : base()
        {
            Type = type;
        }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "NameUsageObject")]
    class NameUsageObject : UsageObject
    {
        /// <summary>
        /// This field is the class's only data, carried by its DataMember attribute, and
        /// DisplayName returns it as stored.
        /// </summary>
        [DataMember(Name = "name")]
        private string name;

        public override string Type { get { return "displayOnly"; } protected set { } }

        public override string DisplayName => name;

        public NameUsageObject()
        {
        }

        public NameUsageObject(string name)
        {
            this.name = name;
        }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "PasskeyUsageObject")]
    class PasskeyUsageObject : UsageObject
    {
        [JsonProperty("id")]
        [DataMember(Name = "Id")]
        internal string Id { get; set; }

        [JsonProperty("rpId")]
        [DataMember(Name = "RpId")]
        internal string RpId { get; set; }

        [JsonProperty("userHandle")]
        [DataMember(Name = "UserHandle")]
        internal byte[] UserHandle { get; set; }

        [JsonProperty("algorithm")]
        [DataMember(Name = "Algorithm")]
        internal COSEAlgorithmIdentifier Algorithm { get; set; }

        [JsonProperty("privateKey")]
        [DataMember(Name = "PrivateKey")]
        internal byte[] PrivateKey { get; set; }

        [JsonProperty("createdAt"), DataMember(Name = "CreatedAt"), JsonConverter(typeof(MillisecondUnixTimeConverter))]
        internal DateTime CreatedAt { get; set; }

        /// <summary>
        /// Builds a new key pair from Algorithm and PrivateKey on every read and is never stored
        /// itself; only the two fields it reads are serialized.
        /// </summary>
        [JsonIgnore]
        public PasskeyCredentialKeyPair keyPair { get { return new PasskeyCredentialKeyPair(Algorithm, PrivateKey); } }

        public override string Type { get { return "credPasskey"; } protected set { } }

        public override string DisplayName => "Passkey";

        /// <summary>
        /// Gives every new passkey a fresh GUID as its Id and stamps CreatedAt with the local time.
        /// The key pair is split into Algorithm and PrivateKey for storage.
        /// </summary>
        public PasskeyUsageObject(string rpId, byte[] userHandle, PasskeyCredentialKeyPair keyPair)
        {
            Id = Guid.NewGuid().ToString();
            RpId = rpId;
            UserHandle = userHandle;
            Algorithm = keyPair.algorithm;
            PrivateKey = keyPair.privateKey;
            CreatedAt = DateTime.Now;
        }

        public PasskeyUsageObject() : base() { }

        public bool HasSameHost(PasskeyUsageObject other)
        {
            return HasSameHost(this.RpId, other.RpId);
        }

        public bool HasSameHost(string url1String, string url2String)
        {
            if (string.IsNullOrEmpty(url1String) || string.IsNullOrEmpty(url2String))
            {
                return false;
            }

            try
            {
                Uri uri1 = new Uri(url1String);
                Uri uri2 = new Uri(url2String);

                return uri1.Host.ToLower() == uri2.Host.ToLower();
            }
            catch (Exception)
            {
                return string.Equals(url1String.ToLower(), url2String.ToLower());
            }
        }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "OTPAuthUsageObject")]
    class OTPAuthUsageObject : UsageObject
    {
        public override string Type { get { return "credOTPAuth"; } protected set { } }

        public override string DisplayName => "OTP Auth";

        [JsonProperty("uri")]
        [DataMember(Name = "Uri")]
        internal string Uri { get; set; }

        /// <summary>
        /// Json.NET fills Uri through this constructor from the "uri" key.
        /// </summary>
        [JsonConstructor]
        public OTPAuthUsageObject(string uri)
        {
            this.Uri = uri;
        }

        public OTPAuthUsageObject() : base() { }
    }
}
