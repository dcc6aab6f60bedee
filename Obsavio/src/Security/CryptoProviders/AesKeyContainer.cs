using System.Security.Cryptography;
using Obsavio.Cryptography;
using Ninject;

namespace Obsavio.Security.CryptoProviders
{
    internal class AesKeyContainer : ISymmetricEncryptionKeyContainer
    {
        /// <summary>
        /// 32 bytes, so random keys are AES-256.
        /// </summary>
        public const int AES_KEY_SIZE = 32;

        private readonly byte[] key;

        /// <summary>
        /// Used to instantiate a <see cref="AesKeyContainer"/>, either with known encryption key bytes,
        /// or to use random bytes for keys in runtime memory only that will not be reused if the application is
        /// closed.
        /// </summary>
        /// <param name="key">The encryption key to retain, if random bytes are not used for the key.</param>
        /// <param name="useRandom">Determines whether the bytes passed in <paramref name="key"/> should be used in the container,
        /// or whether random bytes should be used in the container instead.</param>
        [Inject]
        public AesKeyContainer(byte[] key, bool useRandom = false)
        {
            // With useRandom the passed key is ignored, and the random key lives only in memory
            // until the process ends. Otherwise the array is held as given, not copied.
            this.key = useRandom ? RandomNumberGenerator.GetBytes(AES_KEY_SIZE) : key;
        }

        public byte[] GetEncryptionKey() { return this.key; }
    }
}
