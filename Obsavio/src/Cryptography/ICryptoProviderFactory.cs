/*
 * Central factory for keys and crypto providers. It generates vault keys and AES key containers,
 * then wraps a given key in the provider for one cipher mode or object type. Symmetric containers
 * feed the AES, and vault-key providers, and an RSA key pair feeds the RSA provider. A VaultKey
 * feeds the vault and object-key providers.
 */
using System.Security.Cryptography;

namespace Obsavio.Cryptography
{
    internal interface ICryptoProviderFactory
    {
        IVaultKeyContainer GenerateNewVaultKey();

        ISymmetricEncryptionKeyContainer GenerateNewAesKeyContainer();

        IAesCbcCryptoProvider CreateAesCbcCryptoProvider(ISymmetricEncryptionKeyContainer key);

        IAesEcbCryptoProvider CreateAesEcbCryptoProvider(ISymmetricEncryptionKeyContainer key);

        IAesGcmCryptoProvider CreateAesGcmCryptoProvider(ISymmetricEncryptionKeyContainer key);

        IRsaCryptoProvider CreateRsaCryptoProvider(IRsaKeyPair key);

        IVaultCryptoProvider CreateVaultCryptoProvider(VaultKey key);

        IObjectKeyCryptoProvider CreateObjectKeyCryptoProvider(VaultKey key);

        IVaultKeyCryptoProvider CreateVaultKeyCryptoProvider(ISymmetricEncryptionKeyContainer key);
    }
}
