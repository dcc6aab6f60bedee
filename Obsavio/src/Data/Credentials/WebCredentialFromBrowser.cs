/*
 * Holds a web login sent by the browser: credentials, target URLs, a two-factor flag and autofill
 * data. Json.NET builds it through the constructor, and CreateUsage turns the URL part into a
 * WebUsageObject.
 */
using Obsavio.Data.Credentials.Vault;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Obsavio.Data.Credentials
{
    internal class WebCredentialFromBrowser
    {
        [JsonProperty("username")]
        internal readonly string Username;

        [JsonProperty("password")]
        internal readonly string Password;

        [JsonProperty("url")]
        internal readonly string Url;

        [JsonProperty("navigateUrl")]
        internal readonly string NavigateUrl;

        [JsonProperty("enable2fa")]
        internal readonly bool IsTwoFactorAuth;

        /// <summary>
        /// Kept as a raw JObject and handed unchanged to the usage object.
        /// </summary>
        [JsonProperty("autofillData")]
        internal readonly JObject AutofillData;

        [JsonConstructor]
        internal WebCredentialFromBrowser(string username,
                                          string password,
                                          string url,
                                          string navigateUrl,
                                          bool isTwoFactorAuth,
                                          JObject autofillData)
        {
            Username = username;
            Password = password;
            Url = url;
            NavigateUrl = navigateUrl;
            IsTwoFactorAuth = isTwoFactorAuth;
            AutofillData = autofillData;
        }

        internal WebUsageObject CreateUsage()
        {
            // Only Url, NavigateUrl and AutofillData go into the usage. The username, password and
            // two-factor flag are not part of it.
            return new WebUsageObject(Url, NavigateUrl, AutofillData);
        }
    }
}
