/*
 * Converts RSA keys between .NET RSAParameters and PEM text, using BouncyCastle in both
 * directions, so keys can be stored as JSON. SerializableRsaKey keeps the raw parameters and a
 * private flag. When serialising, only the matching PEM property is non-null, so the JSON carries
 * either pubKey or privKey. On reading, the JSON constructor parses that PEM back into
 * RSAParameters. RsaPublicKey and RsaPrivateKey choose which PEM they expose, and VaultKey pairs
 * an RSA key pair with a symmetric content key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;

namespace Obsavio.Cryptography
{
    abstract class SerializableRsaKey
    {
        protected readonly RSAParameters _Parameters;

        protected readonly bool IsPrivate;

        [JsonIgnore]
        public abstract RSAParameters Parameters { get; }

        public abstract string Pem { get; }

        /// <summary>
        /// Newtonsoft serialises this protected property because of its JsonProperty attribute. On
        /// reading, the value arrives as the pubKey parameter of RsaPublicKey's JSON constructor,
        /// whose name matches it.
        /// </summary>
        [JsonProperty(PropertyName = "pubKey", NullValueHandling = NullValueHandling.Ignore)]
        protected string PublicPem
        {
            get
            {
                if (IsPrivate) return null;

                using (var stringWriter = new StringWriter())
                {
                    // Sign 1 makes BigInteger read the big-endian RSAParameters bytes as a
                    // positive value, so a modulus whose top bit is set is not taken as negative.
                    var key = new RsaKeyParameters(false, new BigInteger(1, _Parameters.Modulus), new BigInteger(1, _Parameters.Exponent));
                    var pem = new PemWriter(stringWriter);
                    pem.WriteObject(key);
                    pem.Writer.Flush();
                    return stringWriter.ToString();
                }
            }
        }

        [JsonProperty(PropertyName = "privKey", NullValueHandling = NullValueHandling.Ignore)]
        protected string PrivatePem
        {
            get
            {
                if (!IsPrivate) return null;

                using (var stringWriter = new StringWriter())
                {
                    // Arguments follow the constructor's order: modulus, public exponent, private
                    // exponent, P, Q, DP, DQ, InverseQ.
                    var key = new RsaPrivateCrtKeyParameters(
                        new BigInteger(1, _Parameters.Modulus),
                        new BigInteger(1, _Parameters.Exponent),
                        new BigInteger(1, _Parameters.D),
                        new BigInteger(1, _Parameters.P),
                        new BigInteger(1, _Parameters.Q),
                        new BigInteger(1, _Parameters.DP),
                        new BigInteger(1, _Parameters.DQ),
                        new BigInteger(1, _Parameters.InverseQ));
                    var pem = new PemWriter(stringWriter);
                    pem.WriteObject(key);
                    pem.Writer.Flush();
                    return stringWriter.ToString();
                }
            }
        }

        [JsonExtensionData]
        public IDictionary<string, JToken> ExtraJsonData { get; set; }

        [JsonConstructor]
        protected SerializableRsaKey(bool isPrivate, string pem)
        {
            AsymmetricKeyParameter keyParameters = null;

            // A PEM that parses to anything other than the expected key kind leaves keyParameters
            // null. _Parameters then keeps its default with every array null, while IsPrivate is
            // still set.
            if (!isPrivate)
            {
                using (var sr = new StringReader(pem))
                {
                    var pr = new PemReader(sr);
                    var pemObject = pr.ReadObject();

                    if (pemObject is AsymmetricKeyParameter kp)
                    {
                        if (!kp.IsPrivate)
                        {
                            keyParameters = kp;
                        }
                    }
                }
            }

            if (isPrivate)
            {
                using (var sr = new StringReader(pem))
                {
                    var pr = new PemReader(sr);
                    var pemObject = pr.ReadObject();

                    // The private-key PEM is read back as a key pair, and only its private half is
                    // kept.
                    if (pemObject is AsymmetricCipherKeyPair ckp)
                    {
                        keyParameters = ckp.Private;
                    }
                }
            }

            if (keyParameters is RsaPrivateCrtKeyParameters privKey)
            {
                _Parameters = new RSAParameters
                {
                    Modulus = privKey.Modulus.ToByteArrayUnsigned(),
                    Exponent = privKey.PublicExponent.ToByteArrayUnsigned(),
                    P = privKey.P.ToByteArrayUnsigned(),
                    Q = privKey.Q.ToByteArrayUnsigned(),
                };
                // ToByteArrayUnsigned drops leading zero bytes, so D, DP, DQ and InverseQ are
                // padded back to the length of the value they pair with, which
                // RSACryptoServiceProvider's import expects.
                _Parameters.D = FixParamLength(privKey.Exponent, _Parameters.Modulus.Length);
                _Parameters.DP = FixParamLength(privKey.DP, _Parameters.P.Length);
                _Parameters.DQ = FixParamLength(privKey.DQ, _Parameters.Q.Length);
                _Parameters.InverseQ = FixParamLength(privKey.QInv, _Parameters.Q.Length);
            }
            else if (keyParameters is RsaKeyParameters pubKey)
            {
                _Parameters = new RSAParameters
                {
                    Exponent = pubKey.Exponent.ToByteArrayUnsigned(),
                    Modulus = pubKey.Modulus.ToByteArrayUnsigned(),
                };
            }

            IsPrivate = isPrivate;
        }

        /// <summary>
        /// Left-pads with zeros to size bytes, which keeps the big-endian value. For example, a
        /// 127-byte value with size 128 is copied to offset 1, after one zero byte. An array of
        /// equal length is returned as is; a longer one yields null.
        /// </summary>
        private static byte[] FixParamLength(BigInteger n, int size)
        {
            byte[] arr = n.ToByteArrayUnsigned();
            if (arr.Length == size)
            {
                return arr;
            }

            if (arr.Length > size)
            {
                return null;
            }

            byte[] ret = new byte[size];
                    Array.Copy(arr, 0, ret, size - arr.Length, arr.Length);
            return ret;
        }

        /// <summary>
        /// Stores the given parameters directly, with no PEM parsing.
        /// </summary>
        internal SerializableRsaKey(bool isPrivate, RSAParameters parameters)
        {
            IsPrivate = isPrivate;
            _Parameters = parameters;
        }
    }

    class RsaPublicKey : SerializableRsaKey
    {
        public override string Pem => PublicPem;
    
        public RsaPublicKey(RSAParameters parameters) : base(false, parameters) {}

        [JsonConstructor]
        internal RsaPublicKey(string pubKey) : base(false, pubKey) { }

        public override RSAParameters Parameters
        {
            get
            {
                using (var rsa = new RSACryptoServiceProvider())
                {
                    // Each read builds a fresh provider, imports the stored parameters and exports
                    // only the public part, so private fields stored here are never returned.
                    rsa.ImportParameters(_Parameters);
                    return rsa.ExportParameters(false);
                }
            }
        }
    }

    class RsaPrivateKey : SerializableRsaKey
    {
        public override string Pem => PrivatePem;
    
        public RsaPrivateKey(RSAParameters parameters) : base(true, parameters) {}

        [JsonConstructor]
        internal RsaPrivateKey(string privKey) : base(true, privKey) { }

        public override RSAParameters Parameters
        {
            get
            {
                using (var rsa = new RSACryptoServiceProvider())
                {
                    rsa.ImportParameters(_Parameters);
                    // Exports with true, so D, P, Q and the CRT values are returned along with the
                    // public fields.
                    return rsa.ExportParameters(true);
                }
            }
        }
    }

    /// <summary>
    /// Represents all of the parameters needed to export a key
    /// </summary>
    class VaultKey : IVaultKeyContainer
    {
        public IRsaKeyPair RKP { get; set; }

        public ISymmetricEncryptionKeyContainer CEK { get; set; }

        public VaultKey(IRsaKeyPair rkp, ISymmetricEncryptionKeyContainer cek)
        {
            RKP = rkp;
            CEK = cek;
        }
    }
}
