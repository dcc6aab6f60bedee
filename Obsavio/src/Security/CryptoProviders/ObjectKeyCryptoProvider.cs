/*
 * Wraps an object key two ways: with AES-GCM under the vault key's content key, and with RSA under
 * its key pair. Either wrapping is left null when that key is absent. Decrypt tries the GCM copy
 * first and falls back to RSA.
 */
using System;
using Obsavio.Data.Credentials.Vault;
using Obsavio.Cryptography;

namespace Obsavio.Security.CryptoProviders
{
    internal class ObjectKeyCryptoProvider : IObjectKeyCryptoProvider
    {
        private readonly IAesGcmCryptoProvider gcm;
        private readonly IRsaCryptoProvider rsa;

        public ObjectKeyCryptoProvider(ICryptoProviderFactory cryptoProviderFactory, VaultKey key)
        {
            // Either provider may stay null, depending on which keys the VaultKey holds.
            if (key.CEK != null) { this.gcm = cryptoProviderFactory.CreateAesGcmCryptoProvider(key.CEK); }
            if (key.RKP != null) { this.rsa = cryptoProviderFactory.CreateRsaCryptoProvider(key.RKP); }
        }

        public SharePackage Encrypt(byte[] vaultObject)
        {
            SharePackage sharePackage = new SharePackage();

            if (this.gcm != null) { sharePackage.AesEncryptedObjectKey = this.gcm.Encrypt(vaultObject, null); }
            if (this.rsa != null)
            {
                byte[] raw = this.rsa.Encrypt(vaultObject);
                // RSA output is stored as Base64 text, and Decrypt reverses this.
                sharePackage.Base64EncodedRsaEncryptedObjectKey = (raw == null) ? null : Convert.ToBase64String(raw);
            }
            return sharePackage;
        }

        public byte[] Decrypt(SharePackage data)
        {
            // For this reference type, != default means not null.
            if (this.gcm != null && data.AesEncryptedObjectKey != default)
            {
                var result = this.gcm.Decrypt(data.AesEncryptedObjectKey);
                // A failed GCM decrypt falls through to the RSA copy instead of returning null.
                if (result?.Data != null) { return result.Data; }
            }

            if (this.rsa != null && !string.IsNullOrEmpty(data.Base64EncodedRsaEncryptedObjectKey))
            {
                // Malformed Base64 makes FromBase64String throw a FormatException.
                return this.rsa.Decrypt(Convert.FromBase64String(data.Base64EncodedRsaEncryptedObjectKey));
            }

            return null;
        }
    }
}
