/*
 * A report with its own fixed type string, carrying a string array under "args" and a page number
 * under "page".
 */
using System;
using Newtonsoft.Json;

namespace Obsavio.CloudClient.AnonReportTypes
{
    class SendUiWhatTheFuckAreYouDoingReport : AnonReport
    {
        public override string Type
        {
            get { return "uiWhatTheFuckAreYouDoing"; }
        }

        [JsonProperty(PropertyName = "args")]
        public string[] Args { get; set; }

        [JsonProperty(PropertyName = "page")]
        public int Page { get; set; }
    }
}
