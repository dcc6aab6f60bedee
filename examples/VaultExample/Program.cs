// The library's short example: a vault key sealed under a key-encryption key and opened again,
// then a credential encrypted into an EncryptedVaultObject under that vault key and decrypted back.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obsavio.Cryptography;
using Obsavio.Data.Credentials;
using Obsavio.Data.Credentials.Vault;

ICryptoProviderFactory factory = new CryptoProviderFactory();

// The cast gives access to CEK, which the printout compares.
var vaultKey = (VaultKey)factory.GenerateNewVaultKey();
var kek = factory.GenerateNewAesKeyContainer();
var sealedKey = factory.CreateVaultKeyCryptoProvider(kek).Encrypt(vaultKey);
// A second provider built from the same kek opens the sealed key; the printed flag is true when
// the opened CEK bytes equal the originals.
var openedKey = factory.CreateVaultKeyCryptoProvider(kek).Decrypt(sealedKey);
Console.WriteLine($"Vault key sealed ({sealedKey.PrivateKey.Data.Length} bytes of private key) and opened: " +
    $"{openedKey.CEK.GetEncryptionKey().SequenceEqual(vaultKey.CEK.GetEncryptionKey())}");

// A separate AES key for this object, sealed under the opened vault key into objKey.
var objectKey = factory.GenerateNewAesKeyContainer().GetEncryptionKey();
var credentialJson = new JObject
{
    ["type"] = "credBase",
    ["credId"] = CredID.Generate().ToString(),
    ["username"] = "alice@example.com",
    ["password"] = "correct horse battery staple",
    ["usages"] = new JArray(new JObject { ["type"] = "credWeb", ["url"] = "https://mail.example.com/login" }),
    ["meta"] = new JArray(new JObject { ["type"] = "note", ["data"] = new JObject { ["note"] = "work mail" } }),
    ["users"] = new JArray(),
    ["objKey"] = JObject.FromObject(factory.CreateObjectKeyCryptoProvider(openedKey).Encrypt(objectKey)),
};
// The JSON's "type" of "credBase" tells DecryptedVaultObjectDeserializer which kind of object to
// build.
var credential = JsonConvert.DeserializeObject<DecryptedVaultObject>(credentialJson.ToString(), DecryptedVaultObject.DecryptedVaultObjectDeserializer);

var vault = factory.CreateVaultCryptoProvider(openedKey);
var encrypted = vault.Encrypt(credential);
Console.WriteLine($"Encrypted vault object {encrypted.CredentialId}: {encrypted.EncryptedData.Data.Length} bytes");

// The cast expects Decrypt to rebuild the same credential kind that was encrypted.
var decrypted = (Credential)vault.Decrypt(encrypted);
Console.WriteLine($"Decrypted: {JsonConvert.SerializeObject(decrypted, decrypted.DecryptedVaultObjectSerializer)}");
