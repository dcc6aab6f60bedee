/*
 * Tests that a decrypted vault credential can be read from and written back to JSON with
 * Newtonsoft.Json. ReadCredential parses one sample credential, adds a freshly wrapped object key,
 * and runs it through DecryptedVaultObject's deserializer. The tests then check the typed usages,
 * meta and users, that unknown fields are kept, and what is written back. Other tests cover
 * permission parsing, the host splitting, ordering and equality of web usages, and that a
 * credential without a password is rejected.
 */
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obsavio.Cryptography;
using Obsavio.Data.Credentials.Vault;
using Obsavio.Utilities;
using Xunit;

namespace Obsavio.Tests;

public class VaultJsonTests
{
    /// <summary>
    /// The sample mixes known usage and meta types with unknown ones ("futureUsage", "futureMeta")
    /// and an unknown top-level field, so the tests can see which are kept. It has no objKey;
    /// ReadCredential adds one.
    /// </summary>
    internal const string CredentialJson = """
        {
          "type": "credBase", "credId": "0F8FAD5B-D9CB-469F-A165-70867728950E",
          "username": "alice@example.com", "password": "hunter2", "folderColor": "blue",
          "users": [ { "userId": "u-1", "email": "alice@example.com", "permission": 1, "name": "Alice", "team": "red" } ],
          "usages": [
            { "type": "credWeb", "url": "https://mail.example.co.uk/login", "autofillData": { "form": "login" } },
            { "type": "credAndroid", "packageName": "com.example.mail", "prettyName": "Example Mail" },
            { "type": "alias", "alias": "Work" },
            { "type": "credPasskey", "id": "6f1b0f6e-7a53-4a06-9d1e-0c0a7a6c9d11", "rpId": "example.com", "algorithm": -8, "createdAt": 1700000000000 },
            { "type": "credOTPAuth", "uri": "otpauth://totp/Example:alice?secret=JBFHX9CSUMMI2IFV" },
            { "type": "futureUsage", "payload": 42 }
          ],
          "meta": [
            { "type": "note", "data": { "note": "work mail" } },
            { "type": "usageCount", "data": { "counter": 3 } },
            { "type": "usageHistory", "data": [] },
            { "type": "futureMeta", "data": "kept" }
          ]
        }
        """;

    /// <summary>The credential above, its object key wrapped by the given provider.</summary>
    internal static Credential ReadCredential(IObjectKeyCryptoProvider objectKeys = null)
    {
        var json = JObject.Parse(CredentialJson);
        ICryptoProviderFactory factory = new CryptoProviderFactory();
        // With no provider given, one is built from a newly generated vault key, so each such call
        // wraps with a different key.
        objectKeys ??= factory.CreateObjectKeyCryptoProvider((VaultKey)factory.GenerateNewVaultKey());
        // A random 32-byte key is encrypted and stored as the objKey object, in the form the
        // provider itself produces.
        json["objKey"] = JObject.FromObject(objectKeys.Encrypt(RandomNumberGenerator.GetBytes(32)));
        // The cast relies on the "credBase" type being read as a Credential.
        return (Credential)JsonConvert.DeserializeObject<DecryptedVaultObject>(json.ToString(), DecryptedVaultObject.DecryptedVaultObjectDeserializer);
    }

    [Fact]
    public void CredentialIsReadWithUsagesMetaUsersAndUnknownFieldsAndWrittenBack()
    {
        var credential = ReadCredential();

        // Usages keep their input order, and the unknown type is kept in place.
        Assert.Equal(new[] { "credWeb", "credAndroid", "alias", "credPasskey", "credOTPAuth", "futureUsage" }, credential.Usages.Select(u => u.Type));
        // The "usageHistory" entry, whose data is an empty array, is absent from Meta, while the
        // unknown "futureMeta" is kept.
        Assert.Equal(new[] { "note", "usageCount", "futureMeta" }, credential.Meta.Select(m => m.Type));
        Assert.Equal("alice@example.com", credential.Users.Single().Email);
        Assert.Equal("blue", credential.ExtraJsonData["folderColor"].ToString());

        var written = JObject.Parse(JsonConvert.SerializeObject(credential, credential.DecryptedVaultObjectSerializer));
        // credId and users are left out of the output, while the password, the unknown field and
        // the unknown usage and meta payloads are written.
        Assert.Null(written["credId"]);
        Assert.Null(written["users"]);
        Assert.Equal("hunter2", written["password"].ToString());
        Assert.Equal("blue", written["folderColor"].ToString());
        // Index 5 is the futureUsage entry, and meta index 2 is futureMeta, since usageHistory was
        // not kept.
        Assert.Equal(42, (int)written["usages"][5]["payload"]);
        Assert.Equal("kept", written["meta"][2]["data"].ToString());
        Assert.Equal("login", written["usages"][0]["autofillData"]["form"].ToString());

        // Credentials with the same content in separate lists, the username in other case, are
        // equal and hash alike.
        Credential Web(string username) => new(null, "hunter2", null, null, new[] { new WebUsageObject("https://mail.example.co.uk/login") }, username);
        Assert.Single(new HashSet<Credential> { Web("alice@example.com"), Web("ALICE@example.com") });
    }

    [Fact]
    public void VaultUserWithAnUnrecognisedPermissionMayDoNothing()
    {
        // 99 is not a recognised permission value, so it is read as Unknown.
        var user = JsonConvert.DeserializeObject<VaultUser>("""{ "userId": "u-2", "permission": 99 }""");
        Assert.Equal(VaultUserPermissions.Unknown, user.Permission);
        // Unknown does not grant even Use, while Owner grants TransferOwnership.
        Assert.False(user.Permission.PermissionAllowed(VaultUserPermissionMask.Use));
        Assert.True(VaultUserPermissions.Owner.PermissionAllowed(VaultUserPermissionMask.TransferOwnership));
    }

    [Fact]
    public void WebUsageParsesItsUrlIntoDomainAndDisplayName()
    {
        // Usages[0] is the credWeb entry whose URL host is mail.example.co.uk.
        var web = (WebUsageObject)ReadCredential().Usages[0];

        // DomainTLD drops the subdomain and keeps the two-label suffix co.uk. DisplayName is the
        // domain label with a capital initial.
        Assert.Equal("example.co.uk", web.DomainTLD);
        Assert.Equal("mail.example.co.uk", web.SubdomainDomainTLD);
        Assert.Equal("Example", web.DisplayName);
        Assert.True(web.IsValid);
    }

    /// <summary>
    /// Each case gives a URL and the expected subdomain, domain, TLD and validity. A scheme, port,
    /// path or leading "www" is dropped. A dotless host gives only a domain with an empty TLD.
    /// Suffixes such as co.uk and com.au go whole into TLD, and text that is not a URL gives empty
    /// parts and is invalid.
    /// </summary>
    [Theory]
    [InlineData("www.github.com", "", "github", "com", true)]
    [InlineData("http://localhost:8080/x", "", "localhost", "", true)]
    [InlineData("https://a.b.example.org", "a.b", "example", "org", true)]
    [InlineData("not a url", "", "", "", false)]
    [InlineData("accounts.example.co.uk", "accounts", "example", "co.uk", true)]
    [InlineData("shop.example.com.au", "shop", "example", "com.au", true)]
    [InlineData("mail.gmx.de", "mail", "gmx", "de", true)]
    [InlineData("my.ing.nl", "my", "ing", "nl", true)]
    [InlineData("cdn.abc.io", "cdn", "abc", "io", true)]
    public void ParsedWebUsageSplitsHosts(string url, string sub, string domain, string tld, bool valid)
    {
        var parsed = new ParsedWebUsage(url);
        Assert.Equal((sub, domain, tld, valid), (parsed.SubDomain, parsed.Domain, parsed.TLD, parsed.valid));
    }

    [Fact]
    public void ParsedWebUsagesCompareByDomainThenSubdomain()
    {
        var list = new List<ParsedWebUsage> { new("b.example.com"), new("zeta.com"), new("a.example.com") };
        // The sort compares domains first ("example" before "zeta"), then subdomains ("a" before
        // "b").
        list.Sort();
        // BuildString(true) rebuilds the host including its subdomain.
        Assert.Equal(new[] { "a.example.com", "b.example.com", "zeta.com" }, list.Select(p => p.BuildString(true)));
        // Scheme, "www" and path do not affect equality.
        Assert.Equal(new ParsedWebUsage("https://www.example.com/x"), new ParsedWebUsage("example.com"));
    }

    [Fact]
    public void CredentialWithoutPasswordIsNotRead()
    {
        var json = JObject.Parse(CredentialJson);
        json.Remove("password");
        // A credential missing its password deserializes to null rather than throwing.
        Assert.Null(JsonConvert.DeserializeObject<DecryptedVaultObject>(json.ToString(), DecryptedVaultObject.DecryptedVaultObjectDeserializer));
    }
}
