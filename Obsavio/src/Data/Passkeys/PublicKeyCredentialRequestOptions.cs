/*
 * Carries the inputs for an assertion: rpId is hashed into the authenticator data, and
 * clientDataHash follows it in the signed bytes.
 */
using Obsavio.Data.Credentials;

namespace Obsavio.Data.Passkeys
{
    internal class PublicKeyCredentialRequestOptions
    {
        // https://w3c.github.io/webauthn/#dictdef-publickeycredentialrequestoptions
        public string rpId { get; set; }

        public byte[] clientDataHash { get; set; } // For serializing
        public CredID CredId { get; set; }
        public UserID userId { get; set; }
    }
}
