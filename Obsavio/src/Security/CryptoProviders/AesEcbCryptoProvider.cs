using Obsavio.Cryptography;
using System.Security.Cryptography;

namespace Obsavio.Security.CryptoProviders
{
    /// <summary>
    /// Stores only the cipher bytes, since ECB uses no IV and a zero IV is supplied on the way
    /// back. Without padding, the plaintext length must be a multiple of 16 bytes.
    /// </summary>
    internal class AesEcbCryptoProvider : AesCryptoProvider<byte[]>, IAesEcbCryptoProvider
    {
        /// <summary>
        /// Gets the <see cref="CipherMode"/> for the specific cryptography algorithm implemented.
        /// </summary>
        protected override CipherMode CipherMode => CipherMode.ECB;

        /// <summary>
        /// Gets the <see cref="PaddingMode"/> for the specific cryptography algorithm implemented.
        /// </summary>
        protected override PaddingMode PaddingMode => PaddingMode.None;

        public AesEcbCryptoProvider(ISymmetricEncryptionKeyContainer key) : base(key) { }

        public override byte[] ForwardTransformCipherText(EncryptedData data) { return data?.Data; }

        public override EncryptedData BackwardTransformCipherText(byte[] data) { return new EncryptedData(data, new byte[16]); }
    }
}
