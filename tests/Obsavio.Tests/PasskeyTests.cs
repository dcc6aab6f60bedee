/*
 * Tests the passkey responses for each supported COSE algorithm, and checks that authenticator
 * data survives a JSON round trip. A registration response and a sign-in response are built from
 * one passkey. Each signature is checked over the raw authenticator data followed by the client
 * data hash. Both checks use the public key from the registration response. Serializing with
 * Newtonsoft and reading back must give the same raw bytes, counter and aaguid.
 */
using System.Security.Cryptography;
using Newtonsoft.Json;
using Obsavio.Data.Credentials.Vault;
using Obsavio.Data.Passkeys;
using Xunit;

namespace Obsavio.Tests;

public class PasskeyTests
{
    [Theory]
    [InlineData(COSEAlgorithmIdentifier.es256)]
    [InlineData(COSEAlgorithmIdentifier.ed25519)]
    [InlineData(COSEAlgorithmIdentifier.rs256)]
    public void RegistrationAndSignInResponsesCarrySignaturesThatVerify(COSEAlgorithmIdentifier algorithm)
    {
        var passkey = new PasskeyUsageObject("example.com", new byte[] { 1, 2, 3 }, new PasskeyCredentialKeyPair(algorithm));
        // Any fixed 32-byte SHA-256 digest serves here as the client data hash that both responses
        // sign over.
        var clientDataHash = SHA256.HashData("client data"u8.ToArray());

        var registration = new AuthenticatorAttestationResponse(passkey, new PublicKeyCredentialCreationOptions { rpId = "example.com", clientDataHash = clientDataHash, attestation = AttestationType.none });
        var signedRegistration = registration.authenticatorData.rawRepresentation.Concat(clientDataHash).ToArray();
        Assert.True(passkey.keyPair.VerifySignature(signedRegistration, registration.signature, registration.publicKey));
        // The flag byte is pinned to one exact value, and a certificate must be present even
        // though attestation type none was asked for.
        Assert.Equal(0x5d, registration.authenticatorData.flags);
        Assert.NotEmpty(registration.certificate);

        var signIn = new AuthenticatorAssertionResponse(passkey, new PublicKeyCredentialRequestOptions { rpId = "example.com", clientDataHash = clientDataHash });
        var signed = signIn.authenticatorData.rawRepresentation.Concat(clientDataHash).ToArray();
        // The sign-in signature must verify under the public key taken from the registration
        // response.
        Assert.True(passkey.keyPair.VerifySignature(signed, signIn.signature, registration.publicKey));
        // Reversing the signed bytes must make verification fail.
        Assert.False(passkey.keyPair.VerifySignature(signed.Reverse().ToArray(), signIn.signature, registration.publicKey));
        Assert.Equal(new byte[] { 1, 2, 3 }, signIn.userHandle);
        // Sign-in returns the user handle and credential id bound at registration.
        Assert.Equal(registration.credentialId, signIn.credentialId);
    }

    [Fact]
    public void AuthenticatorDataReadsBackFromJsonToTheSameBytes()
    {
        var keyPair = new PasskeyCredentialKeyPair(COSEAlgorithmIdentifier.es256);
        // The attested form carries a 16-byte all-zero aaguid, the public key, the algorithm and
        // counter 7. The sign-in form has only the relying party id.
        var attested = new AuthenticatorData("example.com", new byte[16], keyPair.publicKey, keyPair.algorithm) { counter = 7 };
        var signIn = new AuthenticatorData("example.com");

        foreach (var data in new[] { attested, signIn })
        {
            var read = JsonConvert.DeserializeObject<AuthenticatorData>(JsonConvert.SerializeObject(data));
            Assert.Equal(data.rawRepresentation, read.rawRepresentation);
            Assert.Equal(data.counter, read.counter);
        }
        Assert.Equal(attested.aaguid, JsonConvert.DeserializeObject<AuthenticatorData>(JsonConvert.SerializeObject(attested)).aaguid);
    }
}
