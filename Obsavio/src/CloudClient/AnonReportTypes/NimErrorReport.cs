/*
 * A report typed nimError whose "message" field carries the given JSON token as it is.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Obsavio.CloudClient.AnonReportTypes
{
    class NimErrorReport : AnonReport
    {
        public override string Type
        {
            get { return "nimError"; }
        }

        [JsonProperty(PropertyName = "message")]
        public JToken Message { get; set; }
    }
}
