using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using Obsavio.Cryptography;
using Obsavio.Logging;

namespace Obsavio.Security.CryptoProviders
{
    /// <summary>
    /// Encrypts and decrypts using the AesManaged implementation.
    /// </summary>
    internal abstract class AesCryptoProvider<TCipherText>
    {
        private static readonly Logger log = Log.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly ISymmetricEncryptionKeyContainer key;

        /// <summary>
        /// Subclasses choose the mode and padding, and encryption and decryption must use the same
        /// pair.
        /// </summary>
        protected abstract CipherMode CipherMode { get; }
        protected abstract PaddingMode PaddingMode { get; }

        /// <summary>
        /// These convert between EncryptedData (cipher bytes plus IV) and the stored form. Whatever
        /// the forward transform drops must be restorable by the backward one.
        /// </summary>
        public abstract TCipherText ForwardTransformCipherText(EncryptedData data);
        public abstract EncryptedData BackwardTransformCipherText(TCipherText data);

        /// <summary>
        /// Instantiates a new instance of a <see cref="AesCryptoProvider{TCipherText}"/> instance.
        /// </summary>
        /// <param name="key">The encryption key to use for both encryption and decryption operations.
        /// Note: If an encryption operation is called and the key is null, the <typeparamref name="TCipherText"/> will be its default value.</param>
        protected AesCryptoProvider(ISymmetricEncryptionKeyContainer key) { this.key = key; }

        /// <summary>
        /// Encrypts the specified data using this instance's key.
        /// </summary>
        /// <param name="vaultObject">The data to encrypt.</param>
        /// <returns>The encrypted data if successful or the default value if an error occurs or the key on this instance is null.</returns>
        public TCipherText Encrypt(byte[] vaultObject)
        {
            var keyBytes = this.key?.GetEncryptionKey();
            // A missing key yields default rather than an exception.
            if (keyBytes == null) { return default; }

            try
            {
                EncryptedData data;
                using (AesManaged aes = new AesManaged())
                {
                    aes.Mode = this.CipherMode;
                    aes.Padding = this.PaddingMode;
                    // KeySize must be set before Key, because setting KeySize clears the key.
                    // Assigning Key then sets the size from its length, so a 32-byte key gives
                    // AES-256.
                    aes.KeySize = 128;
                    aes.Key = keyBytes;

                    // The IV used here is the one AesManaged generated, and it is read back below
                    // into EncryptedData.
                    ICryptoTransform enc = aes.CreateEncryptor();

                    using (MemoryStream msEncrypt = new MemoryStream())
                    {
                        // The CryptoStream must be disposed before ToArray so that the final block
                        // is flushed.
                        using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, enc, CryptoStreamMode.Write))
                        {
                            // With PaddingMode.None the input length must be a multiple of 16
                            // bytes. Otherwise the flush throws and default is returned.
                            csEncrypt.Write(vaultObject, 0, vaultObject.Length);
                        }
                        data = new EncryptedData(msEncrypt.ToArray(), aes.IV);
                    }
                }
                return this.ForwardTransformCipherText(data);
            }
            catch (CryptographicException)
            {
                return default;
            }
        }

        /// <summary>
        /// Decrypts cipher text encrypted with the key matching this provider.
        /// </summary>
        /// <param name="data">The cipher text to decrypt.</param>
        /// <returns>The decrypted bytes.</returns>
        public byte[] Decrypt(TCipherText data)
        {
            var keyBytes = this.key?.GetEncryptionKey();
            // A null key or null input returns null, and so does a cryptographic failure.
            if (keyBytes == null || data == null) { return null; }

            try
            {
                byte[] outputData;
                EncryptedData inputData = this.BackwardTransformCipherText(data);

                using (AesManaged aes = new AesManaged())
                {
                    aes.Mode = this.CipherMode;
                    aes.Padding = this.PaddingMode;
                    aes.KeySize = 128;
                    aes.Key = keyBytes;
                    // A missing IV falls back to 16 zero bytes.
                    aes.IV = inputData.IV ?? new byte[16];

                    ICryptoTransform dec = aes.CreateDecryptor();

                    using (MemoryStream msDecrypt = new MemoryStream())
                    {
                        using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, dec, CryptoStreamMode.Write))
                        {
                            csDecrypt.Write(inputData.Data, 0, inputData.Data.Length);
                        }
                        outputData = msDecrypt.ToArray();
                    }
                }

                return outputData;
            }
            catch (CryptographicException)
            {
                return null;
            }
        }
    }
}
