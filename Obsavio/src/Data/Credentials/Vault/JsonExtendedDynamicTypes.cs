/*
 * Defines the metadata entries a vault item can carry, each a MetaProperty that pairs a fixed type
 * tag with a typed data payload: creation and update times, a list of past usernames and
 * passwords, the users who favorited the item, a note, a two-factor flag, a usage counter and a
 * usage history log. Every class carries two sets of names, lowercase JsonProperty names for JSON
 * and capitalised DataMember names for DataContract serialization, and both sets have to be kept
 * in step by hand. An entry whose type tag matches none of these classes is kept as UnknownMeta
 * together with its raw JSON payload. JSON keys that no class maps are held in
 * MetaPropertyBase.ExtraJsonData, so Json.NET writes them back out again.
 */
using Obsavio.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Obsavio.Data.Credentials.Vault
{
    // This class is used to serialize the usage metadata for the Usage history because some webhousts aren't posting it and we need to default to windows
    [DataContract(Namespace = "http://obsavioUiService", Name = "UsageHistoryApplication")]
    [KnownType(typeof(BrowserUsageHistoryApplication))]
    class UsageHistoryApplication : IDynamicJsonType
    {
        /// <summary>
        /// Virtual with a protected setter so the known subtype BrowserUsageHistoryApplication can
        /// supply its own tag. The JsonProperty and DataMember attributes let both serializers
        /// assign it despite the non-public setter.
        /// </summary>
        [JsonProperty("type"), DataMember(Name = "Type")]
        virtual public string Type { get; protected set; }
    }

    [DataContract(Name = "UsageHistoryDevice", Namespace = "http://obsavioUiService")]
    class UsageHistoryDevice
    {
        /// <summary>
        /// These initialisers run whenever a constructor runs, so a new device, or one read from
        /// JSON that lacks these keys, reports platform "windows" and this machine's id. Keys that
        /// are present in the JSON overwrite those defaults.
        /// </summary>
        [JsonProperty(PropertyName = "platform"), DataMember(Name = "Platform")]
        public string Platform { get; protected set; } = "windows";
        [JsonProperty(PropertyName = "deviceId"), DataMember(Name = "DeviceId")][field: IgnoreDataMember]
        public string DeviceId { get; protected set; } = Helper.GetUniqueMachineId();
        [JsonConstructor]
        public UsageHistoryDevice() { }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "CreatedTimeMeta")]
    class CreatedTimeMeta : MetaProperty<CreatedTimeData>
    {
        /// <summary>
        /// The getter returns a constant and the setter discards its value, so a "type" read from
        /// JSON or from cached data never changes the tag. Every fixed-tag meta class below uses
        /// the same pattern.
        /// </summary>
        public override string Type { get { return "createdAt"; } protected set { } }

        public override CreatedTimeData Data { get; set; }

        [JsonConstructor]
        public CreatedTimeMeta() : base()
        {
            // Gives code that builds a new entry a payload that is ready to fill. When JSON is
            // read, its "data" key supplies the contents.
            Data = new CreatedTimeData();
        }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "CreatedTimeData")]
    class CreatedTimeData
    {
        /// <summary>
        /// Held as a DateTime in code but read and written in JSON through
        /// MillisecondUnixTimeConverter. That converter is a JSON attribute only, so the
        /// DataContract path uses its own DateTime form.
        /// </summary>
        [JsonProperty("createdAt"), DataMember(Name = "CreatedAt"), JsonConverter(typeof(MillisecondUnixTimeConverter))]
        public DateTime CreatedAt { get; set; }


        [JsonConstructor]
        public CreatedTimeData() { }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "CredentialHistoryMeta")]
    class CredentialHistoryMeta : MetaProperty<List<CredentialHistoryData>>
    {
        public override string Type { get { return "credentialHistory"; } protected set { } }

        public override List<CredentialHistoryData> Data { get; set; }

        /// <summary>
        /// Json.NET matches this parameter to the "data" key and passes the list straight in. If
        /// the key is absent, the argument is null and Data stays null rather than becoming an
        /// empty list.
        /// </summary>
        [JsonConstructor]
        public CredentialHistoryMeta(List<CredentialHistoryData> data) : base()
        {
            this.Data = data;
        }

        /// <summary>
        /// Used when code creates an entry itself; it starts with an empty list so items can be
        /// appended without a null check.
        /// </summary>
        public CredentialHistoryMeta() : base()
        {
            Data = new List<CredentialHistoryData>();
        }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "CredentialHistoryData")]
    class CredentialHistoryData
    {
        [JsonProperty("changedTime"), DataMember(Name = "ChangedTime"), JsonConverter(typeof(MillisecondUnixTimeConverter))]
        public DateTime ChangedTime { get; set; }
        [JsonProperty("username"), DataMember(Name = "Username")]
        public string Username { get; set; }
        [JsonProperty("password"), DataMember(Name = "Password")]
        public string Password { get; set; }
        [JsonProperty("changedBy"), DataMember(Name = "ChangedBy")]
        public UserID ChangedBy { get; set; }

        [JsonConstructor]
        public CredentialHistoryData() { }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "FavoriteMeta")]
    class FavoriteMeta : MetaProperty<FavoriteData>
    {
        public override string Type { get { return "favorite"; } protected set { } }

        public override FavoriteData Data { get; set; }

        [JsonConstructor]
        public FavoriteMeta() : base()
        {
            Data = new FavoriteData();
        }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "FavoriteData")]
    class FavoriteData
    {
        /// <summary>
        /// No constructor sets this, so it stays null unless the JSON or the cached data contains a
        /// list.
        /// </summary>
        [JsonProperty("favoritedBy"), DataMember(Name = "FavoritedBy")]
        public List<UserID> FavoritedBy { get; set; }

        [JsonConstructor]
        public FavoriteData() { }
    }

    /// <summary>
    /// The KnownType list names every concrete meta class so DataContract serialization accepts
    /// them wherever a MetaProperty&lt;T&gt; is declared. A new meta class must be added here and
    /// to the list on MetaPropertyBase.
    /// </summary>
    [DataContract(Namespace = "http://obsavioUiService", Name = "MetaProperty")]
    [KnownType(typeof(CredentialHistoryMeta))]
    [KnownType(typeof(UsageHistoryMeta))]
    [KnownType(typeof(TwoFactorAuthMeta))]
    [KnownType(typeof(UsageCountMeta))]
    [KnownType(typeof(UnknownMeta))]
    [KnownType(typeof(FavoriteMeta))]
    [KnownType(typeof(CreatedTimeMeta))]
    [KnownType(typeof(UpdatedTimeMeta))]
    [KnownType(typeof(NoteMeta))]
    abstract class MetaProperty<T> : MetaPropertyBase
    {
        /// <summary>
        /// Each subclass overrides this with its own payload type, so the shared "data" key maps to
        /// a different shape for each tag.
        /// </summary>
        [JsonProperty("data"), DataMember(Name = "Data")]
        public abstract T Data { get; set; }

        [JsonConstructor]
        protected MetaProperty()
        {
        }
    }
    
    /// <summary>
    /// Mega ugly class to ensure proper deserialization from cached credentials
    /// </summary>
    [DataContract(Namespace = "http://obsavioUiService", Name = "MetaPropertyBase")]
    [KnownType(typeof(CredentialHistoryMeta))]
    [KnownType(typeof(UsageHistoryMeta))]
    [KnownType(typeof(TwoFactorAuthMeta))]
    [KnownType(typeof(UsageCountMeta))]
    [KnownType(typeof(UnknownMeta))]
    [KnownType(typeof(FavoriteMeta))]
    [KnownType(typeof(CreatedTimeMeta))]
    [KnownType(typeof(UpdatedTimeMeta))]
    [KnownType(typeof(NoteMeta))]
    public abstract class MetaPropertyBase : IDynamicJsonType
    {
        /// <summary>
        /// Left abstract so each subclass decides whether its tag is a constant or, as in
        /// UnknownMeta, a stored value.
        /// </summary>
        [JsonProperty("type"), DataMember(Name = "Type")]
        public abstract string Type { get; protected set; }
        // JsonExtensionData is not currently supported in DataContract Serialization
        [JsonExtensionData, IgnoreDataMember]
        public IDictionary<string, Newtonsoft.Json.Linq.JToken> ExtraJsonData { get; set; }
        // Only for Serialization
        [JsonIgnore, DataMember(Name = "RawExtraJsonData")]
        public string RawExtraJsonData
        {
            get
            {
                // Turns the extension dictionary into a single JSON string, the only form in which
                // the DataContract path stores these unmapped keys.
                return JsonConvert.SerializeObject(ExtraJsonData, new KeyValuePairConverter());
            }
            set
            {
                // Reverses the getter when cached data is read back, restoring the dictionary so
                // Json.NET writes those keys out again on the next JSON serialization.
                ExtraJsonData = JsonConvert.DeserializeObject<IDictionary<string, Newtonsoft.Json.Linq.JToken>>(value);
            }
        }
        [JsonConstructor]
        protected MetaPropertyBase() { }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "NoteMeta")]
    class NoteMeta : MetaProperty<NoteData>
    {
        public override string Type { get { return "note"; } protected set { } }

        public override NoteData Data { get; set; }
        [JsonConstructor]
        public NoteMeta() : base()
        {
            Data = new NoteData();
        }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "NoteData")]
    class NoteData
    {
        [JsonProperty("note"), DataMember(Name = "Note")]
        public string Note { get; set; }

        [JsonConstructor]
        public NoteData() { }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "TwoFactorAuthMeta")]
    class TwoFactorAuthMeta : MetaProperty<TwoFactorAuthData>
    {
        public override string Type { get { return "2fa"; } protected set { } }

        public override TwoFactorAuthData Data { get; set; }

        /// <summary>
        /// As in CredentialHistoryMeta, Json.NET passes the "data" object in directly, so a missing
        /// key leaves Data null.
        /// </summary>
        [JsonConstructor]
        public TwoFactorAuthMeta(TwoFactorAuthData data) : base()
        {
            this.Data = data;
        }

        public TwoFactorAuthMeta() : base()
        {
            Data = new TwoFactorAuthData();
        }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "TwoFactorAuthData")]
    class TwoFactorAuthData
    {
        [JsonProperty("enabled"), DataMember(Name = "Enabled")]
        public bool Enabled { get; set; }

        [JsonConstructor]
        public TwoFactorAuthData() { }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "UnknownMeta")]
    class UnknownMeta : MetaProperty<String>
    {
        /// <summary>
        /// Unlike the fixed-tag classes, this Type is stored, so whatever tag arrived is kept and
        /// written back unchanged.
        /// </summary>
        [JsonProperty("type"), DataMember(Name = "Type")]
        public override string Type { get; protected set; }
        /// <summary>
        /// Holds the payload of an unrecognised entry as raw JSON of any shape, since there is no
        /// typed class for it.
        /// </summary>
        [JsonProperty("data"), IgnoreDataMember]
        public Newtonsoft.Json.Linq.JToken JsonData { get; set; }
        // Only for Serialization
        [JsonIgnore, DataMember(Name = "Data")]
        public override string Data
        {
            get
            {
                // Used only by the DataContract path, which stores the payload as text; for
                // example, a payload {"a":1} is cached as the string {"a":1}, and the setter
                // parses that text back into a JToken.
                return JsonConvert.SerializeObject(JsonData, new KeyValuePairConverter());
            }
            set
            {
                JsonData = JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JToken>(value);
            }
        }

        public UnknownMeta() : base()
        {
            // Instances created by code get the shared unknown tag from DynamicJsonDefs.
            Type = DynamicJsonDefs.UNKNOWN_TYPE;
        }

        [JsonConstructor]
        public UnknownMeta(String type) : base()
        {
            Type = type;
        }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "UpdatedTimeMeta")]
    class UpdatedTimeMeta : MetaProperty<UpdatedTimeData>
    {
        public override string Type { get { return "updatedAt"; } protected set { } }

        public override UpdatedTimeData Data { get; set; }
        [JsonConstructor]
        public UpdatedTimeMeta() : base()
        {
            Data = new UpdatedTimeData();
        }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "UpdatedTimeData")]
    class UpdatedTimeData
    {
        [JsonProperty("updatedAt"), DataMember(Name = "UpdatedAt"), JsonConverter(typeof(MillisecondUnixTimeConverter))]
        public DateTime UpdatedAt { get; set; }


        [JsonConstructor]
        public UpdatedTimeData() { }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "UsageCountMeta")]
    class UsageCountMeta : MetaProperty<UsageCountData>
    {
        public override string Type { get { return "usageCount"; } protected set { } }

        public override UsageCountData Data { get; set; }

        [JsonConstructor]
        public UsageCountMeta(UsageCountData data) : base()
        {
            this.Data = data;
        }

        public UsageCountMeta() : base()
        {
            Data = new UsageCountData();
        }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "UsageCountData")]
    class UsageCountData
    {
        [JsonProperty("counter"), DataMember(Name = "Counter")]
        public int Counter { get; set; }

        [JsonConstructor]
        public UsageCountData() { }
    }

    /// <summary>
    /// A log of individual uses, with the same pair of constructors as CredentialHistoryMeta: one
    /// takes the JSON list as it is and one starts with an empty list.
    /// </summary>
    [DataContract(Namespace = "http://obsavioUiService", Name = "UsageHistoryMeta")]
    class UsageHistoryMeta : MetaProperty<List<UsageHistoryData>>
    {
        public override string Type { get { return "usageHistory"; } protected set { } }

        public override List<UsageHistoryData> Data { get; set; }

        [JsonConstructor]
        public UsageHistoryMeta(List<UsageHistoryData> data) : base()
        {
            this.Data = data;
        }

        public UsageHistoryMeta() : base()
        {
            Data = new List<UsageHistoryData>();
        }
    }

    [DataContract(Namespace = "http://obsavioUiService", Name = "UsageHistoryData")]
    class UsageHistoryData
    {
        [JsonProperty("usedBy"), DataMember(Name = "UsedBy")]
        public UserID UsedBy { get; set; }
        [JsonProperty("timestamp"), DataMember(Name = "Timestamp"), JsonConverter(typeof(MillisecondUnixTimeConverter))]
        public DateTime Timestamp { get; set; }
        [JsonProperty("location"), DataMember(Name = "Location")]
        public Location Location { get; set; }
        [JsonProperty("application"), DataMember(Name = "Application")]
        public UsageHistoryApplication Application { get; set; }
        [JsonProperty("device"), DataMember(Name = "Device")]
        public UsageHistoryDevice Device { get; set; }

        [JsonConstructor]
        public UsageHistoryData() : base() { }

        /// <summary>
        /// Converts a browser usage record. The browser supplies the user, time, application and
        /// location but no device, so a fresh UsageHistoryDevice is attached, which carries
        /// platform "windows" and this machine's id.
        /// </summary>
        public UsageHistoryData(UsageHistoryFromBrowser usageHistoryFromBrowser) : base()
        {
            UsedBy = usageHistoryFromBrowser.UserID;
            Timestamp = usageHistoryFromBrowser.Timestamp;
            Application = usageHistoryFromBrowser.Application;
            Location = usageHistoryFromBrowser.Location;
            Device = new UsageHistoryDevice();
        }
    }
}
