/*
 * Protects a vault key. Its content key is encrypted under the RSA key pair. The RSA private key
 * PEM is sealed with AES-GCM under the key-encryption key given to the constructor. The public PEM
 * is stored as is. Decrypt reverses these steps in order: it unseals the private key, rebuilds the
 * pair, then RSA-decrypts the content key. Both methods return null when a piece is missing or a
 * decryption fails.
 */
using System;
using Encoding = System.Text.Encoding;
using System.Reflection;
using System.Security.Cryptography;
using Obsavio.Cryptography;
using Obsavio.Logging;
using Ninject;

namespace Obsavio.Security.CryptoProviders
{
    internal class VaultKeyCryptoProvider : IVaultKeyCryptoProvider
    {
        private static readonly Logger log = Log.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly ICryptoProviderFactory cryptoProviderFactory;
        /// <summary>
        /// GCM provider over the key-encryption key passed in.
        /// </summary>
        private readonly IAesGcmCryptoProvider kekGcm;

        [Inject]
        public VaultKeyCryptoProvider(ICryptoProviderFactory cryptoProviderFactory, ISymmetricEncryptionKeyContainer key)
        {
            this.cryptoProviderFactory = cryptoProviderFactory;
            this.kekGcm = cryptoProviderFactory.CreateAesGcmCryptoProvider(key);
        }

        public EncryptedVaultKey Encrypt(VaultKey vaultKey)
        {
            var aesKeyBytes = vaultKey.CEK?.GetEncryptionKey();
            var rsaPrivateKey = vaultKey.RKP?.GetPrivateKey();
            var rsaPublicKey = vaultKey.RKP?.GetPublicKey();
            // All three parts are needed; any missing part yields null instead of a partial
            // result.
            if (aesKeyBytes == null || rsaPrivateKey == null || rsaPublicKey == null) { return null; }

            var raw = this.cryptoProviderFactory.CreateRsaCryptoProvider(vaultKey.RKP).Encrypt(aesKeyBytes);
            if (raw == null) { return null; }

            // The private PEM is encoded as UTF-16 (Encoding.Unicode) before sealing, so Decrypt
            // must decode it the same way.
            return new EncryptedVaultKey
            {
                ContentEncryptionKey = Convert.ToBase64String(raw),
                PublicKey = rsaPublicKey.Pem,
                PrivateKey = this.kekGcm.Encrypt(Encoding.Unicode.GetBytes(rsaPrivateKey.Pem), null)
            };
        }

        public VaultKey Decrypt(EncryptedVaultKey data)
        {
            var decrypted = this.kekGcm.Decrypt(data.PrivateKey);
            var privateKeyPem = decrypted?.Data;
            // Null here means the private key was missing or failed the GCM tag check.
            if (privateKeyPem == null) { return null; }

            try
            {
                var rkp = new RsaKeyPair(new RsaPrivateKey(Encoding.Unicode.GetString(privateKeyPem)));
                var aesKey = this.cryptoProviderFactory.CreateRsaCryptoProvider(rkp).Decrypt(Convert.FromBase64String(data.ContentEncryptionKey));
                var aesKeyContainer = new AesKeyContainer(aesKey);

                return new VaultKey(rkp, aesKeyContainer);
            }
            catch (CryptographicException)
            {
                // A CryptographicException, such as a content key that does not match this private
                // key, yields null.
                return null;
            }
        }
    }
}
