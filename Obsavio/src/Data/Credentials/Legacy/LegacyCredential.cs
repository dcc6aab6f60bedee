/*
 * Maps the JSON of an older plaintext credential entry: username, password, URL and credential ID.
 */
using Obsavio.Cryptography;
using Obsavio.Data.Credentials.Vault;
using Newtonsoft.Json;

namespace Obsavio.Data.Credentials.Legacy
{
    internal class LegacyCredential
    {
        [JsonProperty("username")] internal string Username { get; set; }

        [JsonProperty("password")] internal string Password { get; set; }

        [JsonProperty("url")] internal string Url { get; set; }

        [JsonIgnore] private CredID id;

        [JsonProperty("credId")]
        internal CredID ID
        {
            get => id;
            // Assigning null, as a JSON null would, stores a new CredID built from an empty
            // string. After a null assignment, ID is therefore not null.
            set => id = value ?? new CredID("");
        }

        [JsonConstructor]
        internal LegacyCredential() { }
    }
}
