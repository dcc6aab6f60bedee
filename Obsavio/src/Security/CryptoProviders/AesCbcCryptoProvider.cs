using System.Security.Cryptography;
using Obsavio.Cryptography;

namespace Obsavio.Security.CryptoProviders
{
    /// <summary>
    /// AES in CBC mode with PKCS7 padding
    /// <br></br>
    /// Also takes in a <see cref="ISymmetricEncryptionKeyContainer"/> object
    /// </summary>
    class AesCbcCryptoProvider : AesCryptoProvider<EncryptedData>, IAesCbcCryptoProvider
    {
        protected override CipherMode CipherMode => CipherMode.CBC;
        protected override PaddingMode PaddingMode => PaddingMode.PKCS7;
        
        public AesCbcCryptoProvider(ISymmetricEncryptionKeyContainer key) : base(key) { }

        /// <summary>
        /// CBC ciphertext needs no reshaping before or after the transform, so both hooks return
        /// their input unchanged.
        /// </summary>
        public override EncryptedData ForwardTransformCipherText(EncryptedData data)
        {
            return data;
        }

        public override EncryptedData BackwardTransformCipherText(EncryptedData data)
        {
            return data;
        }
    }
}
