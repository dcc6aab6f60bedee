/*
 * Holds one username, password and URL set used as input for creating a credential, with equality
 * based on those three fields.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Obsavio.Data.Credentials
{
    public struct CredentialFactoryData
    {
        internal UserID Owner { get; set; }

        [JsonProperty(PropertyName = "username")]
        public string Username { get; set; }

        [JsonProperty(PropertyName = "password")]
        public string Password { get; set; }

        /// <summary>
        /// Shortcut over Urls: reading returns the first URL, or null when the sequence is empty.
        /// Writing replaces the whole sequence with a one-element array.
        /// </summary>
        public string Url
        {
            get => Urls.FirstOrDefault();
            set => Urls = new string[] { value };
        }

        [JsonProperty(PropertyName = "urls")]
        public IEnumerable<string> Urls { get; set; }

        public string NavigateUrl { get; set; }

        /// <summary>
        /// Owner and NavigateUrl are ignored, so entries that differ only there are equal. Urls
        /// must match in the same order.
        /// </summary>
        public override bool Equals(object o)
        {
            if (o is CredentialFactoryData data)
            {
                return data.Username == Username &&
                    data.Password == Password &&
                    data.Urls.SequenceEqual(Urls);
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Equal entries have equal URL sequences, so their first URL hashes alike.
            return Username.GetHashCode() + Password.GetHashCode() + (Url?.GetHashCode() ?? 0);
        }
    }
}
