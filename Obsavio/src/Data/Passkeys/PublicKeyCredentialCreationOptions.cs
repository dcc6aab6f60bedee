/*
 * Carries the inputs for creating a passkey. AuthenticatorAttestationResponse hashes rpId into the
 * authenticator data, uses attestation to decide whether to sign and attach a certificate, and
 * appends clientDataHash to the signed bytes.
 */
using Obsavio.Data.Credentials;

using System.Xml.Schema;
using System.Security.Cryptography;
using System.ComponentModel;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Obsavio.Data.Passkeys
{
    internal class PublicKeyCredentialCreationOptions
    {
        public List<COSEAlgorithmIdentifier> supportedAlgorithms { get; set; }
        public string rpId { get; set; }
        public string rpName { get; set; }
        public byte[] userHandle { get; set; }
        public string username { get; set; }

        /// <summary>
        /// A missing attestation value in JSON becomes none, and the value is written and read as
        /// its enum name.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
        [DefaultValue(AttestationType.none)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public AttestationType attestation { get; set; }
        public byte[] clientDataHash { get; set; } // For serializing
        public string origin { get; set; } // For serializing

        public UserID userID { get; set; }
        public CredID credID { get; set; }
    }
}
