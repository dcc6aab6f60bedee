using Obsavio.Logging;
using Obsavio.Utilities;
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using System.Security.Principal;

namespace Obsavio.Data
{
    [DataContract(Namespace = "http://obsavioUiService", Name = "WindowsUserName")]
    public class WindowsUserName
    {
        /// <summary>
        /// Placeholder for a name that could not be read. IsUnknown treats it the same as an empty
        /// name.
        /// </summary>
        [JsonIgnore]
        private const string UNKNOWN_USERNAME = ";;;";
        [JsonIgnore]
        [DataMember(Name = "username")]
        private readonly string username;

        [JsonIgnore]
        [IgnoreDataMember]
        public bool IsUnknown => username == UNKNOWN_USERNAME || username == string.Empty;
        [JsonIgnore]
        [IgnoreDataMember]
        public string ShortName
        {
            get
            {
                if (!username.Contains("\\"))
                    return username;
                // Takes the second backslash-separated part, so "CORP\alice" gives "alice", and
                // any part after a second backslash is dropped.
                return username.Split('\\')[1];
            }
        }
        [JsonIgnore]
        [IgnoreDataMember]
        public string DomainName
        {
            get
            {
                // A name without a backslash has an empty domain.
                if (!username.Contains("\\"))
                    return "";
                return username.Split('\\')[0];
            }
        }
        [JsonIgnore]
        [IgnoreDataMember]
        public static WindowsUserName Empty => new WindowsUserName(string.Empty);

        [JsonConstructor]
        public WindowsUserName(Newtonsoft.Json.Linq.JToken username)
        {
            // A null token becomes the placeholder. Otherwise the token's text is used as it is.
            this.username = username?.ToString() ?? UNKNOWN_USERNAME;
        }

        public override string ToString()
        {
            return username;
        }

        public override int GetHashCode()
        {
            // Hashes ShortName to match ==, so "CORP\alice" and "ALICE" land in the same bucket.
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(ShortName);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // The GetType check rejects any other type, including subclasses, before deferring to
            // ==.
            return obj.GetType() == GetType() && (WindowsUserName)obj == this;
        }

        public static bool operator ==(WindowsUserName a, WindowsUserName b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if ((object)a == null || (object)b == null)
                return false;
            return string.Equals(a.ShortName, b.ShortName, StringComparison.CurrentCultureIgnoreCase);
        }

        public static bool operator !=(WindowsUserName a, WindowsUserName b)
        {
            return !(a == b);
        }

        public static implicit operator WindowsUserName(string value)
        {
            return new WindowsUserName(value);
        }

        public static WindowsUserName GetCurrent()
        {
            string domainName = string.Empty;
            // These defaults remain if reading the environment throws. The two parts are always
            // joined with a backslash.
            string userName = UNKNOWN_USERNAME;

            try
            {
                domainName = Environment.UserDomainName;
                userName = Environment.UserName;
            }
            catch (PlatformNotSupportedException)
            {
            }
            catch (InvalidOperationException)
            {
            }

            return new WindowsUserName(domainName + "\\" + userName);
        }

        /// <summary>
        /// True when the SID resolves to an account and false when it is unmapped. Any other
        /// exception propagates to the caller.
        /// </summary>
        private static bool CanTranslate(IdentityReference g)
        {
            try
            {
                Translate(g);
                return true;
            }
            catch (IdentityNotMappedException)
            {
                return false;
            }
        }

        private static string Translate(IdentityReference g)
        {
            return new SecurityIdentifier(g.Value).Translate(typeof(NTAccount)).Value;
        }
    }
}
