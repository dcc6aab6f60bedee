/*
 * Converts between decrypted and encrypted vault objects; the factory builds it from a VaultKey.
 */
using Obsavio.Data.Credentials.Vault;

namespace Obsavio.Cryptography
{
    internal interface IVaultCryptoProvider : ICryptoProvider
    {
        EncryptedVaultObject Encrypt(DecryptedVaultObject vaultObject);

        DecryptedVaultObject Decrypt(EncryptedVaultObject data);
    }
}
