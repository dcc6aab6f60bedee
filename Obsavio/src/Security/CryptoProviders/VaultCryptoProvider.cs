using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obsavio.Data.Credentials.Vault;
using Obsavio.Cryptography;

namespace Obsavio.Security.CryptoProviders
{
    internal class VaultCryptoProvider : IVaultCryptoProvider
    {
        private readonly IObjectKeyCryptoProvider okCryptoProvider;
        private readonly ICryptoProviderFactory cryptoProvFactory;

        public VaultCryptoProvider(ICryptoProviderFactory cryptoProvFactory, VaultKey key)
        {
            this.cryptoProvFactory = cryptoProvFactory;
            this.okCryptoProvider = cryptoProvFactory.CreateObjectKeyCryptoProvider(key);
        }

        /// <summary>
        /// The unwrapped object key becomes the AES-GCM key for the serialized object. The
        /// still-wrapped ObjectKey is stored unchanged beside the ciphertext.
        /// </summary>
        public EncryptedVaultObject Encrypt(DecryptedVaultObject vaultObject)
        {
            var decryptedOK = this.okCryptoProvider.Decrypt(vaultObject.ObjectKey);
            var aesKeyContainer = new AesKeyContainer(decryptedOK);

            // The object's own converter sets the JSON shape, so Decrypt must read it back with a
            // matching deserializer.
            var jsonSettings = new JsonSerializerSettings { Converters = new List<JsonConverter> { vaultObject.DecryptedVaultObjectSerializer } };
            var vaultObjectJson = JsonConvert.SerializeObject(vaultObject, jsonSettings);

            // The JSON is encoded as UTF-16 (Encoding.Unicode), and Decrypt decodes with the same
            // encoding, so both sides must change together.
            var gcmPayload = this.cryptoProvFactory.CreateAesGcmCryptoProvider(aesKeyContainer).Encrypt(
                Encoding.Unicode.GetBytes(vaultObjectJson), null);

            // A security caveat is that the vaultObject.Users may have been tampered with. We could use a gcm tag
            // on this.Users as another layer of protection, but in this particular system design it is deemed
            // unnecessary because the content keys that are encrypted themselves with GCM would be unable to
            // decrypt the credential vault for an impostor user.
            return new EncryptedVaultObject { CredentialId = vaultObject.CredId, ObjectKey = vaultObject.ObjectKey, EncryptedData = gcmPayload, Users = vaultObject.Users };
        }

        public DecryptedVaultObject Decrypt(EncryptedVaultObject data)
        {
            var objectKeyBytes = okCryptoProvider.Decrypt(data.ObjectKey);
            var aesKeyContainer = new AesKeyContainer(objectKeyBytes);

            // A failed GCM decrypt throws here instead of returning null.
            var decryptedBytes = this.cryptoProvFactory.CreateAesGcmCryptoProvider(aesKeyContainer).Decrypt(data.EncryptedData)
                ?? throw new System.ArgumentNullException("DecryptedBytes");

            var json = JObject.Parse(Encoding.Unicode.GetString(decryptedBytes.Data));
            // Payloads without a type field are read as credBase.
            if (json["type"] == null) { json["type"] = "credBase"; }

            return JsonConvert.DeserializeObject<DecryptedVaultObject>(json.ToString(), data.Deserializer);
        }
    }
}
