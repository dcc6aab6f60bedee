using PeterO.Cbor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Asn1;
using Newtonsoft.Json;
using Obsavio.Utilities;

namespace Obsavio.Data.Passkeys
{
    /// <summary>
    /// Serialized as its raw byte layout, not as its fields.
    /// </summary>
    [JsonConverter(typeof(AuthenticatorDataConverter))]
    internal class AuthenticatorData
    {
        public byte[] rpIdHash;
        public byte flags;
        // Flags: https://w3c.github.io/webauthn/#authdata-flags
        [Flags]
        public enum Flags : int
        {
            userPresented = 1,
            userVerified = 4,
            backupEligible = 8,
            backupStatus = 16,
            attestedData = 64,
            extensionData = 128,
        }
        public uint counter;
        public Guid aaguid = new Guid("E1E262D9-3534-45AC-B848-CED4E5FE3ECA");
        public byte[] credentialId;
        public byte[] rawPublicKey;

        /*
         * Public key in CBOR format that can be decoded. Also contains public exponent and modulus parameters from
         * the public key.
         */
        public byte[] cbor;

        /// <summary>
        /// rpId must not be null, as UTF-8 encoding of null throws. Without credentialId this
        /// builds the short sign-in form; with credentialId, rawPublicKey and a known algorithm it
        /// builds the attested form.
        /// </summary>
        public AuthenticatorData(string rpId, byte[] credentialId = null, byte[] rawPublicKey = null, COSEAlgorithmIdentifier algorithm = COSEAlgorithmIdentifier.Unknown)
        {
            // The hash of the relying party identifier (no wildcards allowed.)
            rpIdHash = SHA256.HashData(Encoding.UTF8.GetBytes(rpId));

            // These flags should be good.
            flags = (byte)(Flags.userPresented | Flags.userVerified | Flags.backupEligible | Flags.backupStatus);
            // 0x1d sets userPresented, userVerified, backupEligible and backupStatus (1+4+8+16);
            // attestedData (0x40) is added only when a credential ID is given, giving 0x5d.
            if (credentialId != null)
                flags |= (byte)Flags.attestedData;

            this.credentialId = credentialId;
            this.rawPublicKey = rawPublicKey;

            // cbor stays null for an unknown algorithm, and rawRepresentation then throws when
            // credentialId and rawPublicKey are both set, so callers pass all three or none.
            if (this.rawPublicKey != null && algorithm != COSEAlgorithmIdentifier.Unknown)
                cbor = PublicKeyToCBOR(this.rawPublicKey, algorithm);
        }

        /// <summary>
        /// Map keys are COSE labels: 1 is kty, 3 is alg, negative keys hold key parameters.
        /// publicKey must be in the form PasskeyCredentialKeyPair.publicKey returns for the same
        /// algorithm.
        /// </summary>
        private byte[] PublicKeyToCBOR(byte[] publicKey, COSEAlgorithmIdentifier algorithm)
        {
            Dictionary<int, object> dict = new Dictionary<int, object>();

            switch (algorithm)
            {
                case COSEAlgorithmIdentifier.ed25519:
                    dict.Add(1, 1); // kty: OKP (Octet Key Pair)
                    dict.Add(3, (int)COSEAlgorithmIdentifier.ed25519); // alg: EdDSA algorithm
                    dict.Add(-1, 6); // crv: Ed25519
                    dict.Add(-2, publicKey);
                    break;
                case COSEAlgorithmIdentifier.es256:
                    dict.Add(1, 2); // kty: EC2 (Elliptic Curve)
                    dict.Add(3, (int)COSEAlgorithmIdentifier.es256); // alg: ES256 algorithm
                    dict.Add(-1, 1); // crv: P-256 curve
                    // Relies on the DER SubjectPublicKeyInfo ending in the uncompressed point
                    // 0x04, X, Y: the last 64 bytes are X (32) then Y (32).
                    dict.Add(-2, publicKey.TakeLast(64).Take(32).ToArray()); // x-coordinate of the public key
                    dict.Add(-3, publicKey.TakeLast(32).ToArray()); // y-coordinate of the public key
                    break;
                case COSEAlgorithmIdentifier.rs256:
                    // Expects a PKCS#1 RSAPublicKey, a SEQUENCE of modulus and exponent.
                    // ToByteArrayUnsigned drops the DER sign byte, so a 2048-bit modulus stored as
                    // 257 bytes becomes 256, and exponent 65537 becomes 01 00 01.
                    Asn1Sequence seq = (Asn1Sequence)Asn1Object.FromByteArray(publicKey);

                    // Extract the modulus and exponent from the ASN.1 structure
                    byte[] modulus = ((DerInteger)seq[0]).PositiveValue.ToByteArrayUnsigned();
                    byte[] exponent = ((DerInteger)seq[1]).PositiveValue.ToByteArrayUnsigned();

                    // kty 3 is RSA and alg -257 is RS256; -1 holds n and -2 holds e.
                    dict.Add(1, 3);
                    dict.Add(3, (int)COSEAlgorithmIdentifier.rs256);
                    dict.Add(-1, modulus);
                    dict.Add(-2, exponent);

                    break;
                case COSEAlgorithmIdentifier.Unknown:
                    throw new NotSupportedException($"Unsupported algorithm: {algorithm}");
            }

            return CBORObject.FromObject(dict).EncodeToBytes();
        }

        public byte[] rawRepresentation
        {
            get
            {
                // counter stays 0 unless set by the caller; it is written as 4 big-endian bytes,
                // so 1 becomes 00 00 00 01.
                byte[] counterBytes = BitConverter.GetBytes(counter);

                // Ensure big-endian byte order if on a little-endian system
                if (BitConverter.IsLittleEndian)
                    counterBytes = counterBytes.Reverse().ToArray();

                // Without attested data the result is 32 + 1 + 4 = 37 bytes.
                if (credentialId == null || rawPublicKey == null)
                {
                    // No attested data
                    return new byte[0]
                        .Concat(rpIdHash)
                        .Concat([flags])
                        .Concat(counterBytes)
                        .ToArray();
                }
                else
                {
                    // The length is written as two big-endian bytes; a 16-byte ID gives 00 10.
                    byte[] credIdLenBytes = BitConverter.GetBytes((UInt16)credentialId.Length);

                    // Ensure big-endian byte order if on a little-endian system
                    if (BitConverter.IsLittleEndian)
                        credIdLenBytes = credIdLenBytes.Reverse().ToArray();

                    // Attested layout: the 37 bytes above, a 16-byte AAGUID, the 2-byte length,
                    // the credential ID, then the COSE key; a 16-byte ID puts the COSE key at
                    // offset 71.
                    return new byte[0]
                        .Concat(rpIdHash)
                        .Concat([flags])
                        .Concat(counterBytes)
                        .Concat(Helper.ReverseOrderGuid(aaguid).ToByteArray())
                        .Concat(credIdLenBytes)
                        .Concat(credentialId)
                        .Concat(cbor)
                        .ToArray();
                }
            }
        }
    }

    internal class AuthenticatorDataConverter : JsonConverter<AuthenticatorData>
    {
        public override void WriteJson(JsonWriter writer, AuthenticatorData value, Newtonsoft.Json.JsonSerializer serializer)
        {
            // Newtonsoft writes a byte array as a base64 string.
            writer.WriteValue(value.rawRepresentation);
        }

        public override AuthenticatorData ReadJson(JsonReader reader, Type objectType, AuthenticatorData existingValue, bool hasExistingValue, Newtonsoft.Json.JsonSerializer serializer)
        {
            // The JSON holds rawRepresentation as base64: rpIdHash (32), flags, counter (4, big-endian),
            // then for the attested form the AAGUID (16), the credential ID's length (2, big-endian),
            // the credential ID and the COSE key. The raw key is not in the layout: the COSE key
            // stands for it.
            var raw = serializer.Deserialize<byte[]>(reader);
            if (raw == null) { return null; }

            var data = new AuthenticatorData(string.Empty)
            {
                rpIdHash = raw[..32],
                flags = raw[32],
                counter = System.Buffers.Binary.BinaryPrimitives.ReadUInt32BigEndian(raw.AsSpan(33, 4))
            };
            if (raw.Length > 37)
            {
                data.aaguid = Helper.ReverseOrderGuid(new Guid(raw[37..53]));
                var credIdLength = System.Buffers.Binary.BinaryPrimitives.ReadUInt16BigEndian(raw.AsSpan(53, 2));
                data.credentialId = raw[55..(55 + credIdLength)];
                data.cbor = raw[(55 + credIdLength)..];
                data.rawPublicKey = data.cbor;
            }
            return data;
        }

        public override bool CanRead => true;

        public override bool CanWrite => true;
    }
}
