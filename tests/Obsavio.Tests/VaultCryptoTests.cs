/*
 * Tests the crypto providers built by one factory. A vault key is sealed under a KEK and used to
 * encrypt and decrypt a credential. Object keys are wrapped for both the RSA and AES halves of a
 * vault key. AES CBC, ECB and GCM must round-trip, with GCM returning null on tampering or a wrong
 * key. An RSA key pair restored from JSON must sign, verify and decrypt together with the original
 * pair.
 */
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Obsavio.Cryptography;
using Obsavio.Data.Credentials.Vault;
using Obsavio.Security.CryptoProviders;
using Xunit;

namespace Obsavio.Tests;

public class VaultCryptoTests
{
    /// <summary>
    /// Every key and provider used below comes from this one factory.
    /// </summary>
    private readonly ICryptoProviderFactory factory = new CryptoProviderFactory();

    [Fact]
    public void VaultObjectRoundTripsUnderAVaultKeySealedByAKek()
    {
        var kek = factory.GenerateNewAesKeyContainer();
        var sealedKey = factory.CreateVaultKeyCryptoProvider(kek).Encrypt((VaultKey)factory.GenerateNewVaultKey());
        // The key is opened through a second provider built from the same KEK container.
        var vaultKey = factory.CreateVaultKeyCryptoProvider(kek).Decrypt(sealedKey);
        // The credential fixture is read using an object-key provider built from the opened vault
        // key.
        var credential = VaultJsonTests.ReadCredential(factory.CreateObjectKeyCryptoProvider(vaultKey));

        var vault = factory.CreateVaultCryptoProvider(vaultKey);
        var decrypted = (Credential)vault.Decrypt(vault.Encrypt(credential));

        Assert.Equal((credential.Username, credential.Password), (decrypted.Username, decrypted.Password));
        Assert.Equal(credential.Usages.Select(u => u.Type), decrypted.Usages.Select(u => u.Type));
        Assert.Equal(credential.CredId, decrypted.CredId);
        // The note meta survives the encrypt and decrypt round trip too.
        Assert.Equal("work mail", new Utilities.MetaManagers.NoteManager().GetNote(decrypted));
    }

    [Fact]
    public void VaultKeyUnderAnotherKekOpensToNull()
    {
        var sealedKey = factory.CreateVaultKeyCryptoProvider(factory.GenerateNewAesKeyContainer()).Encrypt((VaultKey)factory.GenerateNewVaultKey());
        // Opening the sealed key under an unrelated KEK gives null.
        Assert.Null(factory.CreateVaultKeyCryptoProvider(factory.GenerateNewAesKeyContainer()).Decrypt(sealedKey));
    }

    [Fact]
    public void ObjectKeyIsWrappedForBothKeysAndUnwrapsFromEither()
    {
        var vaultKey = (VaultKey)factory.GenerateNewVaultKey();
        // KEYSIZE is in bits, so the modulus in bytes is KEYSIZE / 8. For example, a 2048-bit key
        // has a 256-byte modulus.
        Assert.Equal(RsaCryptoProvider.KEYSIZE / 8, vaultKey.RKP.GetPublicKey().Parameters.Modulus.Length);
        var objectKey = RandomNumberGenerator.GetBytes(32);
        // The 32-byte object key is packaged for both halves of the vault key.
        var package = factory.CreateObjectKeyCryptoProvider(vaultKey).Encrypt(objectKey);

        Assert.Equal(objectKey, factory.CreateObjectKeyCryptoProvider(vaultKey).Decrypt(package));
        // Only the RSA half: the AES-wrapped copy is skipped.
        Assert.Equal(objectKey, factory.CreateObjectKeyCryptoProvider(new VaultKey(vaultKey.RKP, null)).Decrypt(package));
        // With no RSA half and an AES key that is not the vault key's own, unwrapping gives null.
        Assert.Null(factory.CreateObjectKeyCryptoProvider(new VaultKey(null, factory.GenerateNewAesKeyContainer())).Decrypt(package));
    }

    [Fact]
    public void AesModesRoundTripAndGcmRejectsTampering()
    {
        var key = factory.GenerateNewAesKeyContainer();
        var plain = Encoding.UTF8.GetBytes("a secret of more than one block of sixteen bytes");

        Assert.Equal(plain, factory.CreateAesCbcCryptoProvider(key).Decrypt(factory.CreateAesCbcCryptoProvider(key).Encrypt(plain)));
        Assert.Equal(plain, factory.CreateAesEcbCryptoProvider(key).Decrypt(factory.CreateAesEcbCryptoProvider(key).Encrypt(plain)));

        var gcm = factory.CreateAesGcmCryptoProvider(key);
        // Encrypt takes extra header bytes here, and Decrypt later needs only the sealed result.
        var sealedData = gcm.Encrypt(plain, Encoding.UTF8.GetBytes("header"));
        Assert.Equal(plain, gcm.Decrypt(sealedData).Data);
        // Flipping one bit of the first data byte must make Decrypt return null.
        sealedData.Data[0] ^= 1;
        Assert.Null(gcm.Decrypt(sealedData));
        // Decrypting with a different key also gives null.
        Assert.Null(factory.CreateAesGcmCryptoProvider(factory.GenerateNewAesKeyContainer()).Decrypt(gcm.Encrypt(plain)));
    }

    [Fact]
    public void RsaSignsAndEncryptsWithKeysReadBackFromPemJson()
    {
        var pair = new RsaKeyPair(RSA.Create(2048));
        // Only the private key goes through JSON, and the public key PEM derived from it must
        // equal the original one.
        var privateKey = JsonConvert.DeserializeObject<RsaPrivateKey>(JsonConvert.SerializeObject(pair.GetPrivateKey()));
        var restored = factory.CreateRsaCryptoProvider(new RsaKeyPair(privateKey));
        var original = factory.CreateRsaCryptoProvider(pair);
        var message = Encoding.UTF8.GetBytes("message");

        Assert.Equal(pair.GetPublicKey().Pem, new RsaKeyPair(privateKey).GetPublicKey().Pem);
        // A signature from the restored key verifies under the original key and fails for a
        // different message.
        Assert.True(original.Verify(message, restored.Sign(message)));
        Assert.False(original.Verify(Encoding.UTF8.GetBytes("other"), restored.Sign(message)));
        // Data encrypted by the original provider decrypts with the restored one.
        Assert.Equal(message, restored.Decrypt(original.Encrypt(message)));
    }
}
