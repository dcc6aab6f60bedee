/*
 * Holds a passkey private key as bytes with its COSE algorithm and carries out every key operation
 * for it: generation, public key derivation, signing, verification and self-signed certificate
 * creation. Only the private key bytes are stored, and each operation re-imports them into a new
 * .NET or Bouncy Castle key object, so the public key is recomputed on every read. The byte format
 * depends on the algorithm: PKCS#1 RSAPrivateKey for rs256, the raw 32-byte Ed25519 private key
 * for ed25519, and PKCS#8 PrivateKeyInfo for es256. An unhandled algorithm value throws.
 */
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.Sec;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Asn1.X9;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Signers;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Obsavio.Data.Passkeys
{
    internal class PasskeyCredentialKeyPair
    {
        /// <summary>
        /// Every operation reads these bytes in the format that algorithm implies, so the two must
        /// be set together.
        /// </summary>
        public byte[] privateKey { get; set; }
        public COSEAlgorithmIdentifier algorithm { get; set; }

        /// <summary>
        /// Output format differs by algorithm: a PKCS#1 RSAPublicKey sequence for rs256, the raw
        /// 32-byte key for ed25519, and a DER SubjectPublicKeyInfo for es256. AuthenticatorData
        /// relies on this: it reads modulus and exponent as the first two sequence items, and it
        /// takes the last 64 bytes of the es256 form as x then y.
        /// </summary>
        public byte[] publicKey
        {
            get
            {
                switch (algorithm)
                {
                    case COSEAlgorithmIdentifier.rs256:
                        // The key generated by this constructor is replaced by the import.
                        // PersistKeyInCsp is set to false before disposal so the imported key is
                        // not kept in a Windows key container; each RSA branch in this class does
                        // the same.
                        using (var rsa = new RSACryptoServiceProvider(2048))
                        {
                            try
                            {
                                // ImportRSAPrivateKey expects PKCS#1, the same format the
                                // generating constructor exports; the bytes-read count is
                                // discarded.
                                rsa.ImportRSAPrivateKey(privateKey, out _);
                                return rsa.ExportRSAPublicKey();
                            }
                            finally
                            {
                                rsa.PersistKeyInCsp = false;
                            }
                        }
                    case COSEAlgorithmIdentifier.ed25519:
                        var ed25519PrivateKey = new Ed25519PrivateKeyParameters(privateKey);
                        Ed25519PublicKeyParameters publicKey = ed25519PrivateKey.GeneratePublicKey();
                        return publicKey.GetEncoded();
                    case COSEAlgorithmIdentifier.es256:
                        // If the bytes are not an id-ecPublicKey PKCS#8 key,
                        // GetEcdsaKeyPairFromDer returns null, and the export fails when it reads
                        // the public key from that null pair.
                        var pair = GetEcdsaKeyPairFromDer(privateKey);
                        return ExportEcdsaPublicKeyToX509Der(pair);

                    default:
                        throw new NotSupportedException($"Unsupported algorithm: {algorithm}");
                }
            }
        }

        /// <summary>
        /// Wraps existing key bytes without checking them; a wrong format or algorithm only shows
        /// up on the first key operation.
        /// </summary>
        public PasskeyCredentialKeyPair(COSEAlgorithmIdentifier algorithm, byte[] privateKey)
        {
            this.algorithm = algorithm;
            this.privateKey = privateKey;
        }

        /// <summary>
        /// Generates a fresh key and stores only its private part; the public key is always derived
        /// later from these bytes.
        /// </summary>
        public PasskeyCredentialKeyPair(COSEAlgorithmIdentifier algorithm)
        {
            this.algorithm = algorithm;

            switch (algorithm)
            {
                // Produces a 2048-bit key exported as PKCS#1, which the rs256 branches of
                // publicKey, Sign and VerifySignature import back.
                case COSEAlgorithmIdentifier.rs256:
                    // Generate RSA key using RSACryptoServiceProvider for Windows
                    using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(2048))
                    {
                        try
                        {
                            privateKey = rsa.ExportRSAPrivateKey();
                        }
                        finally
                        {
                            rsa.PersistKeyInCsp = false;
                        }
                    }
                    break;
                case COSEAlgorithmIdentifier.ed25519:
                    // Generate Ed25519 key using Bouncy Castle
                    Ed25519KeyPairGenerator gen = new Ed25519KeyPairGenerator();
                    Ed25519KeyGenerationParameters keyGenParams = new Ed25519KeyGenerationParameters(new SecureRandom());
                    gen.Init(keyGenParams);
                    AsymmetricCipherKeyPair edKeyPair = gen.GenerateKeyPair();
                    // GetEncoded yields the 32-byte private key that the ed25519 branches rebuild
                    // through Ed25519PrivateKeyParameters.
                    privateKey = ((Ed25519PrivateKeyParameters)edKeyPair.Private).GetEncoded();
                    break;
                case COSEAlgorithmIdentifier.es256:

                    // Generate ECDSA key using Bouncy Castle
                    ECKeyPairGenerator ecGen = new ECKeyPairGenerator("ECDSA");
                    KeyGenerationParameters ecGenParams = new KeyGenerationParameters(new SecureRandom(), 256); // 256-bit key for P-256 curve
                    ecGen.Init(ecGenParams);
                    AsymmetricCipherKeyPair ecKeyPair = ecGen.GenerateKeyPair();

                    // Export the private key in PKCS#8 format
                    var ecSPrivateKeyInfo = PrivateKeyInfoFactory.CreatePrivateKeyInfo(ecKeyPair.Private);
                    // GetEcdsaKeyPairFromDer reads this back by checking the id-ecPublicKey OID
                    // and keeping only the private scalar, paired with secp256r1 parameters.
                    privateKey = ecSPrivateKeyInfo.GetEncoded();
                    break;

                default:
                    throw new NotSupportedException($"Unsupported algorithm: {algorithm}");
            }

        }

        /// <summary>
        /// Takes the whole message, not a digest; each branch hashes or processes it internally.
        /// For example, a 2048-bit RSA key gives a 256-byte PKCS#1 v1.5 signature and Ed25519 gives
        /// 64 bytes. For es256 Bouncy Castle returns a DER-encoded sequence of r and s, so its
        /// length varies from call to call.
        /// </summary>
        public byte[] Sign(byte[] data)
        {
            switch (algorithm)
            {
                case COSEAlgorithmIdentifier.rs256:
                    // The import overwrites the key this constructor generates, so the signature
                    // always comes from the stored key.
                    using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(2048))
                    {
                        try
                        {
                            rsa.ImportRSAPrivateKey(privateKey, out _);
                            return rsa.SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                        }
                        finally
                        {
                            rsa.PersistKeyInCsp = false;
                        }
                    }
                case COSEAlgorithmIdentifier.ed25519:
                    var ed25519PrivateKey = new Ed25519PrivateKeyParameters(privateKey);
                    var edSigner = new Ed25519Signer();
                    edSigner.Init(true, ed25519PrivateKey);
                    edSigner.BlockUpdate(data, 0, data.Length);
                    return edSigner.GenerateSignature();
                case COSEAlgorithmIdentifier.es256: // ECDSA with SHA-256 and the P-256 curve
                    // A null pair here, from bytes that are not an EC PKCS#8 key, makes the Init
                    // call below fail.
                    var keyPair = GetEcdsaKeyPairFromDer(privateKey);
                    // Initialize the signer with SHA-256 and ECDSA
                    var ecSigner = SignerUtilities.GetSigner("SHA-256withECDSA");
                    ecSigner.Init(true, keyPair.Private); // true for signing
                    ecSigner.BlockUpdate(data, 0, data.Length);

                    return ecSigner.GenerateSignature();
                default:
                    throw new NotSupportedException($"Unsupported algorithm: {algorithm}");
            }
        }

        /// <summary>
        /// Checks a signature made by Sign. When publicKey is null, the public key is derived from
        /// this pair's own private key. When it is given, it must be in the format the publicKey
        /// property produces for the same algorithm. A mismatched signature returns false, while
        /// malformed key bytes can throw during parsing.
        /// </summary>
        public bool VerifySignature(byte[] message, byte[] signature, byte[] publicKey = null)
        {
            switch (algorithm)
            {
                case COSEAlgorithmIdentifier.rs256:
                    if (publicKey != null)
                    {
                        // LoadRSAPublicKeyFromDer hands ownership of the provider to the caller,
                        // so the using block disposes it here.
                        using (var provider = LoadRSAPublicKeyFromDer(publicKey)) // Use the static method to load the public key from DER format
                        {
                            return provider.VerifyData(message, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                        }
                    }
                    else
                    {
                        using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(2048))
                        {
                            try
                            {
                                rsa.ImportRSAPrivateKey(privateKey, out _);
                                return rsa.VerifyData(message, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                            }
                            finally
                            {
                                rsa.PersistKeyInCsp = false;
                            }
                        }
                    }
                case COSEAlgorithmIdentifier.ed25519:
                    // The given key is read as 32 raw bytes from offset 0, matching what publicKey
                    // returns for ed25519.
                    var publicKeyParams = publicKey != null ? new Ed25519PublicKeyParameters(publicKey, 0) : new Ed25519PrivateKeyParameters(privateKey).GeneratePublicKey();
                    var verifier = new Ed25519Signer();
                    verifier.Init(false, publicKeyParams); // false for verification
                    verifier.BlockUpdate(message, 0, message.Length);
                    return verifier.VerifySignature(signature);
                case COSEAlgorithmIdentifier.es256: // ECDSA with SHA-256 and the P-256 curve
                    // Uses the same algorithm name as Sign, so a signature from Sign verifies
                    // against the matching public key.
                    var signer = SignerUtilities.GetSigner("SHA-256withECDSA");


                    if (publicKey != null)
                    {
                        var pubKey = LoadEcdsaPublicKeyFromDer(publicKey);
                        signer.Init(false, pubKey); // false for verification
                    }
                    else
                    {
                        var keyPair = GetEcdsaKeyPairFromDer(privateKey);
                        signer.Init(false, keyPair.Public); // false for verification
                    }

                    signer.BlockUpdate(message, 0, message.Length);
                    return signer.VerifySignature(signature);

                default:
                    throw new NotSupportedException($"Unsupported algorithm: {algorithm}");
            }
        }

        /// <summary>
        /// Returns the DER bytes of a certificate whose subject and issuer are the same name and
        /// which is signed by this pair's own private key. es256 goes through .NET's
        /// CertificateRequest; ed25519 and rs256 go through CreateBouncyCastleCertificate. Validity
        /// starts five minutes before now and lasts one year.
        /// </summary>
        public byte[] CreateSelfSignedCertificate()
        {
            if (algorithm == COSEAlgorithmIdentifier.es256)
            {
                using (var ecdsa = ECDsa.Create())
                {
                    // The es256 key is already PKCS#8, so .NET can import it directly without
                    // Bouncy Castle.
                    ecdsa.ImportPkcs8PrivateKey(privateKey, out _);
                    var request = new CertificateRequest("CN=Self-Signed Obsavio ECHO, OU=Authenticator Attestation, O=Obsavio, C=US", ecdsa, HashAlgorithmName.SHA256);

                    // Add a basic constraints extension indicating this is not a CA cert
                    request.CertificateExtensions.Add(
                        new X509BasicConstraintsExtension(false, false, 0, false));

                    // Add a subject key identifier extension
                    request.CertificateExtensions.Add(
                        new X509SubjectKeyIdentifierExtension(request.PublicKey, false));

                    // Add a key usage extension for digital signatures and key agreement
                    request.CertificateExtensions.Add(
                        new X509KeyUsageExtension(
                            X509KeyUsageFlags.KeyEncipherment |
                            X509KeyUsageFlags.DigitalSignature, true));

                    // Backdating notBefore by five minutes keeps the certificate valid for a
                    // checker whose clock runs slightly behind.
                    var certificate = request.CreateSelfSigned(
                        DateTimeOffset.UtcNow.AddMinutes(-5),
                        DateTimeOffset.UtcNow.AddYears(1));

                    return certificate.GetRawCertData();
                }
            }
            else
            {
                if (algorithm == COSEAlgorithmIdentifier.ed25519)
                {
                    var privateKeyParam = new Ed25519PrivateKeyParameters(privateKey, 0);
                    // The private parameters are read from offset 0 of the stored 32 bytes, and
                    // the public key is derived from them for the certificate.
                    return CreateBouncyCastleCertificate(privateKeyParam.GeneratePublicKey(), privateKeyParam);
                }
                else if (algorithm == COSEAlgorithmIdentifier.rs256)
                {
                    // The stored PKCS#1 bytes are turned into Bouncy Castle CRT parameters because
                    // the generator below needs Bouncy Castle key types.
                    var pair = ConvertRSAToBouncyCastleKeyPair(privateKey);
                    return CreateBouncyCastleCertificate(pair.Public, pair.Private);
                }
                else
                {
                    throw new ArgumentException("Unsupported algorithm specified. Supported values are 'ECDSA', 'Ed25519', 'RSA'.");
                }
            }
        }

        /// <summary>
        /// The caller must pass keys that match the stored algorithm, because the signature
        /// algorithm below is chosen from that field and not from the key objects. Key usage is
        /// marked critical and limited to digital signatures.
        /// </summary>
        private byte[] CreateBouncyCastleCertificate(AsymmetricKeyParameter publicKeyParam, AsymmetricKeyParameter privateKeyParam)
        {
            var certGenerator = new X509V3CertificateGenerator();
            // A 120-bit prime fits in 15 bytes and is always positive, which keeps the serial
            // within the 20-byte positive range that X.509 requires.
            var serialNumber = BigInteger.ProbablePrime(120, new SecureRandom());
            var subjectDN = new X509Name("CN=Self-Signed Obsavio ECHO, OU=Authenticator Attestation, O=Obsavio, C=US");
            // Making the issuer equal to the subject is what makes the certificate self-signed.
            var issuerDN = subjectDN;
            var notBefore = DateTime.UtcNow.AddMinutes(-5);
            var notAfter = notBefore.AddYears(1);

            certGenerator.SetSerialNumber(serialNumber);
            certGenerator.SetSubjectDN(subjectDN);
            certGenerator.SetIssuerDN(issuerDN);
            certGenerator.SetNotBefore(notBefore);
            certGenerator.SetNotAfter(notAfter);
            certGenerator.SetPublicKey(publicKeyParam);

            certGenerator.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DigitalSignature));

            ISignatureFactory signatureFactory;
            switch (algorithm)
            {
                case COSEAlgorithmIdentifier.rs256:
                    signatureFactory = new Asn1SignatureFactory("SHA256withRSA", privateKeyParam);
                    break;
                case COSEAlgorithmIdentifier.ed25519:
                    signatureFactory = new Asn1SignatureFactory("Ed25519", privateKeyParam);
                    break;
                case COSEAlgorithmIdentifier.es256:
                    signatureFactory = new Asn1SignatureFactory("SHA256withECDSA", privateKeyParam);
                    break;
                default:
                    throw new ArgumentException("Unsupported algorithm specified. Supported values are 'ECDSA', 'Ed25519', 'RS256");
            }

            return certGenerator.Generate(signatureFactory).GetEncoded();
        }

        /// <summary>
        /// Expects a PKCS#8 PrivateKeyInfo. It returns null when the bytes do not decode to an
        /// ASN.1 sequence or when the algorithm OID is not id-ecPublicKey. Any curve parameters
        /// inside the key are ignored and secp256r1 is always assumed.
        /// </summary>
        public AsymmetricCipherKeyPair GetEcdsaKeyPairFromDer(byte[] derEncodedKey)
        {
            // Load the DER-encoded data into an Asn1Sequence
            var privateKeyInfoSequence = Asn1Object.FromByteArray(derEncodedKey) as Asn1Sequence;
            if (privateKeyInfoSequence != null)
            {
                // Parse the private key info structure
                PrivateKeyInfo privateKeyInfo = PrivateKeyInfo.GetInstance(privateKeyInfoSequence);

                // Ensure it's an ECDSA private key
                if (!privateKeyInfo.PrivateKeyAlgorithm.Algorithm.Equals(X9ObjectIdentifiers.IdECPublicKey))
                {
                    return null;
                }

                // Parse the private key
                ECPrivateKeyStructure privateKeyStructure = ECPrivateKeyStructure.GetInstance(privateKeyInfo.ParsePrivateKey().ToAsn1Object());

                // Return the key parameters
                var curve = Org.BouncyCastle.Asn1.Sec.SecNamedCurves.GetByName("secp256r1");
                // The domain parameters are rebuilt from the named curve so the private and public
                // parameters share one definition.
                ECDomainParameters ecSpec = new ECDomainParameters(curve.Curve, curve.G, curve.N, curve.H, curve.GetSeed());
                ECPrivateKeyParameters privateKeyParameters = new ECPrivateKeyParameters(privateKeyStructure.GetKey(), ecSpec);
                // The public point is computed as the generator G multiplied by the private scalar
                // d, so no public key needs to be stored.
                return new AsymmetricCipherKeyPair(new ECPublicKeyParameters(curve.G.Multiply(privateKeyParameters.D), ecSpec), privateKeyParameters);
            }

            return null;
        }

        /// <summary>
        /// The result is a DER SubjectPublicKeyInfo, the input format LoadEcdsaPublicKeyFromDer
        /// reads back.
        /// </summary>
        public static byte[] ExportEcdsaPublicKeyToX509Der(AsymmetricCipherKeyPair keyPair)
        {
            // Convert the ECDSA public key to SubjectPublicKeyInfo structure
            var pair = ((ECPublicKeyParameters)keyPair.Public);
            var subjectPublicKeyInfo = SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(pair);
            // Export the SubjectPublicKeyInfo structure to DER format

            return subjectPublicKeyInfo.ToAsn1Object().GetDerEncoded();
        }

        /// <summary>
        /// PublicKeyFactory chooses the key type from the algorithm OID inside the
        /// SubjectPublicKeyInfo.
        /// </summary>
        public static AsymmetricKeyParameter LoadEcdsaPublicKeyFromDer(byte[] derEncodedBytes)
        {
            using (var memoryStream = new MemoryStream(derEncodedBytes))
            {
                var pki = SubjectPublicKeyInfo.GetInstance(Asn1Object.FromStream(memoryStream));
                return PublicKeyFactory.CreateKey(pki);
            }
        }

        /// <summary>
        /// Expects a PKCS#1 RSAPublicKey sequence of modulus then exponent, as ExportRSAPublicKey
        /// produces, not a SubjectPublicKeyInfo. The returned provider is owned and disposed by the
        /// caller.
        /// </summary>
        public static RSACryptoServiceProvider LoadRSAPublicKeyFromDer(byte[] derEncodedBytes)
        {
            // Parse the DER-encoded public key
            var sequence = (Asn1Sequence)Asn1Object.FromByteArray(derEncodedBytes);
            // ToByteArrayUnsigned drops the DER sign byte. For example, a 2048-bit modulus stored
            // as a 257-byte integer with a leading zero becomes the 256 bytes ImportParameters
            // expects.
            var modulus = (DerInteger)sequence[0];
            var exponent = (DerInteger)sequence[1];

            // Create RSA parameters
            var rsaParameters = new RSAParameters
            {
                Modulus = modulus.PositiveValue.ToByteArrayUnsigned(),
                Exponent = exponent.PositiveValue.ToByteArrayUnsigned()
            };

            var rsa = new RSACryptoServiceProvider();
            rsa.ImportParameters(rsaParameters);
            return rsa;
        }

        /// <summary>
        /// Reads PKCS#1 private key bytes into .NET, then copies every CRT component into Bouncy
        /// Castle parameters.
        /// </summary>
        public static AsymmetricCipherKeyPair ConvertRSAToBouncyCastleKeyPair(byte[] rsaPrivateKeyBytes)
        {
            // Create an RSA object in .NET and load the private key
            using (var rsa = System.Security.Cryptography.RSA.Create())
            {
                rsa.ImportRSAPrivateKey(rsaPrivateKeyBytes, out _);

                // Export the parameters from .NET's RSA object
                var rsaParameters = rsa.ExportParameters(includePrivateParameters: true);

                // Convert byte arrays to BigInteger objects for Bouncy Castle
                var modulus = new BigInteger(1, rsaParameters.Modulus);
                // The sign argument of 1 makes each big-endian array read as a positive number,
                // even when its top bit is set.
                var exponent = new BigInteger(1, rsaParameters.Exponent);
                var d = new BigInteger(1, rsaParameters.D);
                var p = new BigInteger(1, rsaParameters.P);
                var q = new BigInteger(1, rsaParameters.Q);
                var dp = new BigInteger(1, rsaParameters.DP);
                var dq = new BigInteger(1, rsaParameters.DQ);
                var qinv = new BigInteger(1, rsaParameters.InverseQ);

                // Create Bouncy Castle RSA parameters
                var rsaPrivateCrtKeyParameters = new RsaPrivateCrtKeyParameters(modulus, exponent, d, p, q, dp, dq, qinv);

                // Create the key pair using Bouncy Castle
                return new AsymmetricCipherKeyPair(new RsaKeyParameters(false, modulus, exponent), rsaPrivateCrtKeyParameters);
            }
        }
    }
}
