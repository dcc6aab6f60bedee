/*
 * Keeps an RSA public key and private key side by side. The pair is built from a live RSA object,
 * from two existing keys, or from a private key alone, in which case the public half is derived
 * from it.
 */
using System.Security.Cryptography;

namespace Obsavio.Cryptography
{
    /// <summary>
    /// Represents a RSA asymmetric key pair
    /// <br></br>
    /// Contains public and private key RSAParameters(C# object)
    /// </summary>
    class RsaKeyPair : IRsaKeyPair
    {
        private readonly RsaPublicKey pubKey;

        private readonly RsaPrivateKey privKey;

        public RsaKeyPair(RSA rsa)
        {
            this.pubKey = new RsaPublicKey(rsa.ExportParameters(false));
            this.privKey = new RsaPrivateKey(rsa.ExportParameters(true));
        }

        internal RsaKeyPair(RsaPublicKey pubKey, RsaPrivateKey privKey)
        {
            this.pubKey = pubKey;
            this.privKey = privKey;
        }

        internal RsaKeyPair(RsaPrivateKey privKey)
        {
            this.privKey = privKey;
            // Importing the full private parameters and exporting with false yields only the
            // modulus and exponent, which form the matching public key.
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(privKey.Parameters);
                pubKey = new RsaPublicKey(rsa.ExportParameters(false));
            }
        }

        public RsaPublicKey GetPublicKey()
        {
            return pubKey;
        }

        public RsaPrivateKey GetPrivateKey()
        {
            return privKey;
        }
    }
}
