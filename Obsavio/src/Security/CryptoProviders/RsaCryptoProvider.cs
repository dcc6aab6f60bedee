/*
 * Wraps RSACryptoServiceProvider with PKCS#1 v1.5 padding for encryption and SHA-512 PKCS#1
 * signatures. With only a public key loaded, Encrypt and Verify work, but Decrypt and Sign throw.
 */
using System.Security.Cryptography;
using Obsavio.Cryptography;

namespace Obsavio.Security.CryptoProviders
{
    internal class RsaCryptoProvider : IRsaCryptoProvider
    {
        public const int KEYSIZE = 4096;
        private readonly RSACryptoServiceProvider rsa;

        public RsaCryptoProvider(IRsaKeyPair key)
        {
            this.rsa = new RSACryptoServiceProvider();
            // Private parameters include the public ones, so the private key alone supports all
            // four operations.
            this.rsa.ImportParameters(key.GetPrivateKey() == null ? key.GetPublicKey().Parameters : key.GetPrivateKey().Parameters);
        }

        /// <summary>
        /// PKCS#1 v1.5 limits input to the key size in bytes minus 11, e.g. 501 bytes for a
        /// 4096-bit key.
        /// </summary>
        public byte[] Encrypt(byte[] vaultObject) { return this.rsa.Encrypt(vaultObject, RSAEncryptionPadding.Pkcs1); }

        public byte[] Decrypt(byte[] data) { return this.rsa.Decrypt(data, RSAEncryptionPadding.Pkcs1); }

        public byte[] Sign(byte[] data) { return this.rsa.SignData(data, HashAlgorithmName.SHA512, RSASignaturePadding.Pkcs1); }

        public bool Verify(byte[] messageBytes, byte[] sigBytes)
        { return this.rsa.VerifyData(messageBytes, sigBytes, HashAlgorithmName.SHA512, RSASignaturePadding.Pkcs1); }
    }
}
