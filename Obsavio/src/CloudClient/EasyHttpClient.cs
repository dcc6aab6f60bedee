/*
 * Posts a JObject as compact JSON to a path resolved against a base URI and returns whether the
 * status was a success code. Each call uses a new HttpClient that is disposed afterwards, and
 * transport failures surface as exceptions.
 */
using System;
using System.Net.Http;
using System.Text;
using Obsavio.Logging;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;

namespace Obsavio.CloudClient
{
    class EasyHttpClient
    {
        public async Task<bool> DoPostRequest(string uri, string path, JObject data, Encoding encoding = null)
        {
            if (encoding == null)
            {
                encoding = Encoding.UTF8;
            }

            using (var client = new HttpClient())
            {
                // The path is resolved relative to this base, so a base ending in a slash followed
                // by "send" yields the base with send appended.
                client.BaseAddress = new Uri(uri);
                var postResponse = await client.PostAsync(path, new StringContent(data.ToString(Newtonsoft.Json.Formatting.None), encoding, "application/json"));
                return postResponse.IsSuccessStatusCode;
            }
        }
    }
}
