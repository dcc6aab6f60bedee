/*
 * Constant GUID strings used as identifiers for the credential provider and for its tile.
 */
using System.Security;

namespace Obsavio.CredentialProvider {
    internal static class Definitions {
        public const string CredentialProviderUID = "6ABA4AFD-A265-44D1-968A-BBC3CB2F27B9";
        public const string CredentialProviderTileUID = "6ABA4AFD-FEED-4DFE-BEEF-BBC3CB2F27B9";
    }

}
