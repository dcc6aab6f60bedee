/*
 * Builds a passkey assertion. The constructor derives the credential ID from the passkey's Id and
 * creates fresh authenticator data for the request's rpId. It copies the user handle, then signs
 * the authenticator data bytes followed by the client data hash with the passkey's key pair.
 */
using System;
using System.Linq;
using Obsavio.Utilities;

namespace Obsavio.Data.Passkeys
{
    internal class AuthenticatorAssertionResponse
    {
        public byte[] credentialId { get; set; }
        public AuthenticatorData authenticatorData { get; set; }
        public byte[] signature { get; set; }
        public byte[] userHandle { get; set; }

        public AuthenticatorAssertionResponse(Credentials.Vault.PasskeyUsageObject passkey, PublicKeyCredentialRequestOptions options)
        {
            PasskeyCredentialKeyPair keyPair = passkey.keyPair;

            // AuthenticatorAttestationResponse derives its credential ID the same way, so one
            // passkey yields the same ID bytes at creation and at sign-in.
            credentialId = Helper.ReverseOrderGuid(new Guid(passkey.Id)).ToByteArray();

            // New authenticatorData for this assertion
            authenticatorData = new AuthenticatorData(options.rpId);

            if (passkey.UserHandle != null)
            {
                userHandle = new byte[passkey.UserHandle.Length];
                Array.Copy(passkey.UserHandle, userHandle, userHandle.Length);
            }
            else
            {
                userHandle = null;
            }

            // Signing data
            byte[] authDataBytes = this.authenticatorData.rawRepresentation;
            byte[] dataToSign = new byte[0].Concat(authDataBytes).Concat(options.clientDataHash).ToArray();
            signature = keyPair.Sign(dataToSign);
        }
    }
}
