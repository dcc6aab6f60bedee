using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Obsavio.Data.Passkeys
{
    /// <summary>
    /// Lower-case member names match the WebAuthn string values when written by name.
    /// </summary>
    public enum AttestationType
    {
        direct,
        none,
        indirect,
        enterprise,
    }

    //look to https://github.com/Yubico/java-webauthn-server/blob/master/webauthn-server-core/src/main/java/com/yubico/webauthn/data/COSEAlgorithmIdentifier.java for more ids
    [JsonConverter(typeof(Credentials.Vault.TolerantEnumConverterInt))]
    public enum COSEAlgorithmIdentifier
    {
        Unknown = 0,            //sentinel, not actual value
        ed25519 = -8,           //this is the standard one for us
        es256 = -7,             //we should be able to handle this one
        rs256 = -257,           //we should be able to handle this one too
    }
}
