/*
 * Encrypts plaintext bytes into a SharePackage and back; the factory builds it from a VaultKey.
 */
using Obsavio.Data.Credentials.Vault;

namespace Obsavio.Cryptography
{
    internal interface IObjectKeyCryptoProvider : ICryptoProvider
    {
        SharePackage Encrypt(byte[] vaultObject);

        byte[] Decrypt(SharePackage data);
    }
}
