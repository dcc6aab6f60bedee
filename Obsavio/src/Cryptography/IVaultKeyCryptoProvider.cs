/*
 * Wraps a VaultKey into an EncryptedVaultKey and back, using a symmetric key container.
 */
namespace Obsavio.Cryptography
{
    internal interface IVaultKeyCryptoProvider : ICryptoProvider
    {
        EncryptedVaultKey Encrypt(VaultKey vaultObject);

        VaultKey Decrypt(EncryptedVaultKey data);
    }
}
