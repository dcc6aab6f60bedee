/*
 * Encrypts and decrypts with AES in GCM mode through BouncyCastle. Each Encrypt draws a fresh
 * 12-byte nonce from one shared SecureRandom. It returns the ciphertext with its 16-byte
 * authentication tag appended, plus the nonce and any associated data in the clear. Decrypt needs
 * that same key, nonce and associated data, and returns null when the tag does not verify.
 */
using System.Reflection;
using Obsavio.Cryptography;
using Obsavio.Logging;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using Ninject;

namespace Obsavio.Security.CryptoProviders
{
    /// <summary>
    /// Encrypts and decrypts using BouncyCastle AesGcm implementation (https://en.wikipedia.org/wiki/Galois/Counter_Mode)
    /// </summary>
    internal class AesGcmCryptoProvider : IAesGcmCryptoProvider
    {
        /// <summary>
        /// 96 bits, so the nonce array at Encrypt is 12 bytes.
        /// </summary>
        public const int NONCE_BIT_SIZE = 96;
        /// <summary>
        /// A 128-bit tag adds 16 bytes to every ciphertext.
        /// </summary>
        public const int MAC_BIT_SIZE = 128;
        private static readonly Logger log = Log.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly SecureRandom random = new SecureRandom();

        private readonly ISymmetricEncryptionKeyContainer key;

        /// <summary>
        /// Instantiates a new instance of <see cref="AesGcmCryptoProvider"/>.
        /// </summary>
        /// <param name="key">The encryption key to use for both encryption and decryption operations.
        /// Note: If a decryption operation is called and the key is null, the result will be null.</param>
        public AesGcmCryptoProvider(ISymmetricEncryptionKeyContainer key)
        {
            this.key = key;
        }

        public GcmEncryptedData Encrypt(GcmDecryptedData vaultObject)
        {
            // ExtraData becomes associated data: it is authenticated but not encrypted.
            return this.Encrypt(vaultObject.Data, vaultObject.ExtraData);
        }

        public GcmEncryptedData Encrypt(byte[] data, byte[] publicPayload = null)
        {
            if (data == null) { return null; }

            // A nonce must not repeat under one key, so a new random one is made on every call.
            var nonce = new byte[NONCE_BIT_SIZE / 8];
            random.NextBytes(nonce, 0, nonce.Length);

            GcmBlockCipher cipher = new GcmBlockCipher(new AesEngine());
            // A null publicPayload means no associated data is bound.
            AeadParameters parameters = new AeadParameters(new KeyParameter(this.key.GetEncryptionKey()), MAC_BIT_SIZE, nonce, publicPayload);

            cipher.Init(true, parameters);
            // The buffer has room for the data plus the tag, e.g. 20 plaintext bytes give 36.
            var encryptedBytes = new byte[cipher.GetOutputSize(data.Length)];
            var len = cipher.ProcessBytes(data, 0, data.Length, encryptedBytes, 0);
            // DoFinal writes the last block and the tag after the len bytes already produced.
            cipher.DoFinal(encryptedBytes, len);
            return new GcmEncryptedData(encryptedBytes, nonce, publicPayload);
        }

        public GcmDecryptedData Decrypt(GcmEncryptedData data)
        {
            if (data.Data == null || data.Nonce == null || this.key?.GetEncryptionKey() == null) { return null; }

            GcmBlockCipher cipher = new GcmBlockCipher(new AesEngine());
            AeadParameters parameters = new AeadParameters(new KeyParameter(this.key.GetEncryptionKey()),
                MAC_BIT_SIZE, data.Nonce, data.ExtraData);

            cipher.Init(false, parameters);
            var encryptedBytes = data.Data;
            // Here GetOutputSize subtracts the tag, so 36 input bytes give a 20-byte buffer.
            var decryptedBytes = new byte[cipher.GetOutputSize(encryptedBytes.Length)];
            try
            {
                var len = cipher.ProcessBytes(encryptedBytes, 0, encryptedBytes.Length, decryptedBytes, 0);
                // DoFinal checks the tag against key, nonce, ciphertext and associated data, and
                // throws if any differ.
                cipher.DoFinal(decryptedBytes, len);
            }
            catch (InvalidCipherTextException)
            {
                // On a failed check no plaintext is returned, even partially.
                return null;
            }

            return new GcmDecryptedData(decryptedBytes, data.ExtraData);
        }
    }
}
