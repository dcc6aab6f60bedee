/*
 * Builds the AES, RSA, object-key and vault crypto providers and generates new key containers.
 * Each Create method wraps the key it is given in a new provider. The object-key, vault and
 * vault-key providers are also handed this factory, so they can create further providers through
 * it. The Create methods and GenerateNewVaultKey are explicit interface members, reachable only
 * through an ICryptoProviderFactory reference, while GenerateNewAesKeyContainer is also public on
 * the class.
 */
using System.Security.Cryptography;
using Obsavio.Cryptography;
using Obsavio.Security.CryptoProviders;

namespace Obsavio.Cryptography
{
    class CryptoProviderFactory : ICryptoProviderFactory
    {
        public ISymmetricEncryptionKeyContainer GenerateNewAesKeyContainer()
        {
            // Uses the same AES_KEY_SIZE buffer length and flag as the content key built in
            // GenerateNewVaultKey.
            return new AesKeyContainer(new byte[AesKeyContainer.AES_KEY_SIZE], true);
        }

        IAesCbcCryptoProvider ICryptoProviderFactory.CreateAesCbcCryptoProvider(ISymmetricEncryptionKeyContainer key)
        {
            return new AesCbcCryptoProvider(key);
        }

        IAesEcbCryptoProvider ICryptoProviderFactory.CreateAesEcbCryptoProvider(ISymmetricEncryptionKeyContainer key)
        {
            return new AesEcbCryptoProvider(key);
        }

        IAesGcmCryptoProvider ICryptoProviderFactory.CreateAesGcmCryptoProvider(ISymmetricEncryptionKeyContainer key)
        {
            return new AesGcmCryptoProvider(key);
        }

        IObjectKeyCryptoProvider ICryptoProviderFactory.CreateObjectKeyCryptoProvider(VaultKey key)
        {
            return new ObjectKeyCryptoProvider(this, key);
        }

        IRsaCryptoProvider ICryptoProviderFactory.CreateRsaCryptoProvider(IRsaKeyPair key)
        {
            return new RsaCryptoProvider(key);
        }

        IVaultCryptoProvider ICryptoProviderFactory.CreateVaultCryptoProvider(VaultKey key)
        {
            return new VaultCryptoProvider(this, key);
        }

        IVaultKeyCryptoProvider ICryptoProviderFactory.CreateVaultKeyCryptoProvider(ISymmetricEncryptionKeyContainer key)
        {
            return new VaultKeyCryptoProvider(this, key);
        }

        IVaultKeyContainer ICryptoProviderFactory.GenerateNewVaultKey()
        {
            // A vault key pairs a fresh RSA key pair of KEYSIZE bits with a separate 32-byte AES
            // content key.
            return new VaultKey(
                new RsaKeyPair(new RSACryptoServiceProvider(RsaCryptoProvider.KEYSIZE)),
                new AesKeyContainer(new byte[AesKeyContainer.AES_KEY_SIZE], true));
        }
    }
}
