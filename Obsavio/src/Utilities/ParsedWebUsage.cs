namespace Obsavio.Utilities
{
    /// <summary>
    /// A web usage's URL split into subdomain, domain and top-level domain ("mail.example.co.uk":
    /// "mail", "example", "co.uk"). A host without a dot (an IP address or "localhost") is all domain.
    /// </summary>
    internal class ParsedWebUsage : ParsedCredentialUsage
    {
        public string SubDomain { get; } = "";
        public string Domain { get; } = "";
        public string TLD { get; } = "";
        public bool valid { get; }

        private static readonly HashSet<string> SecondLevels = new() { "co", "com", "net", "org", "gov", "edu", "ac", "or", "ne" };

        public ParsedWebUsage(string url)
        {
            if (string.IsNullOrWhiteSpace(url)) { return; }
            url = url.Trim();
            if (!url.Contains("://")) { url = "http://" + url; }
            if (!Uri.TryCreate(url, UriKind.Absolute, out var uri) || string.IsNullOrEmpty(uri.Host)) { return; }

            var host = uri.Host.ToLowerInvariant();
            if (host.StartsWith("www.")) { host = host.Substring(4); }
            var labels = host.Split('.');
            // IP addresses and single-label hosts take this branch, so TLD and SubDomain stay
            // empty.
            if (uri.HostNameType != UriHostNameType.Dns || labels.Length < 2)
            {
                Domain = host;
                valid = true;
                return;
            }

            // A two-letter country code under a usual second level ("co.uk", "com.au") is one TLD.
            var tldLabels = labels.Length > 2 && labels[^1].Length == 2 && SecondLevels.Contains(labels[^2]) ? 2 : 1;
            // For "mail.example.co.uk" the labels are [mail, example, co, uk], so tldLabels is 2
            // and TLD is "co.uk"; the host "co.uk" alone has only two labels, so it gives TLD "uk"
            // and Domain "co".
            TLD = string.Join(".", labels, labels.Length - tldLabels, tldLabels);
            Domain = labels[labels.Length - tldLabels - 1];
            SubDomain = string.Join(".", labels, 0, labels.Length - tldLabels - 1);
            valid = Domain.Length > 0 && TLD.Length > 0;
        }

        /// <summary>
        /// For "mail.example.co.uk", true returns the whole host and false returns "example.co.uk";
        /// with no TLD, only Domain is returned.
        /// </summary>
        public string BuildString(bool withSubdomain)
        {
            var domainTld = TLD.Length == 0 ? Domain : Domain + "." + TLD;
            return withSubdomain && SubDomain.Length > 0 ? SubDomain + "." + domainTld : domainTld;
        }

        public override string GetPrettyName()
        {
            return Domain.Length == 0 ? "" : char.ToUpperInvariant(Domain[0]) + Domain.Substring(1);
        }

        public override bool Equals(object? obj)
        {
            return obj is ParsedWebUsage other && other.BuildString(true) == BuildString(true);
        }

        public override int GetHashCode()
        {
            return BuildString(true).GetHashCode();
        }

        /// <summary>
        /// Any other kind of usage, or null, makes this one sort after it.
        /// </summary>
        public override int CompareTo(ParsedCredentialUsage? obj)
        {
            if (obj is not ParsedWebUsage other) { return 1; }
            var byDomain = string.CompareOrdinal(BuildString(false), other.BuildString(false));
            return byDomain != 0 ? byDomain : string.CompareOrdinal(SubDomain, other.SubDomain);
        }
    }
}
