using Obsavio.Utilities;
using System;
using System.Linq;

namespace Obsavio.Data.Passkeys
{
    internal class AuthenticatorAttestationResponse
    {
        public byte[] credentialId;
        public AuthenticatorData authenticatorData;
        public byte[] publicKey;
        public COSEAlgorithmIdentifier publicKeyAlgorithm;
        public byte[] signature;
        public byte[] certificate;

        /// <summary>
        /// Builds a registration response; the authenticator data carries the credential ID and
        /// COSE public key, so the attested-data flag is set.
        /// </summary>
        public AuthenticatorAttestationResponse(Credentials.Vault.PasskeyUsageObject passkey, PublicKeyCredentialCreationOptions options)
        {
            PasskeyCredentialKeyPair keyPair = passkey.keyPair;

            credentialId = Helper.ReverseOrderGuid(new Guid(passkey.Id)).ToByteArray();

            // publicKey is recomputed from the private key on each read, so it is read once here
            // and reused.
            publicKey = keyPair.publicKey;
            publicKeyAlgorithm = keyPair.algorithm;
            authenticatorData = new AuthenticatorData(options.rpId, credentialId, publicKey, publicKeyAlgorithm);

            // Step 6: Prepare the data to sign, which includes authenticatorData and clientDataHash
            // Sign over the authenticatorData and clientDataHash concatenated
            /* SAFETY: options.attestation will not be 'indirect' until that is actually implemented, so it is safe
             * to not provide a certificate or signature.
             */
            if (options.attestation == AttestationType.none)
            {
                // For any other attestation value, signature and certificate stay null.
                byte[] authDataBytes = authenticatorData.rawRepresentation;
                byte[] dataToSign = new byte[0].Concat(authDataBytes).Concat(options.clientDataHash).ToArray();
                signature = keyPair.Sign(dataToSign);

                // Create a self-signed certificate using the private key and specified algorithm.
                certificate = passkey.keyPair.CreateSelfSignedCertificate();
            }
        }
    }



}
