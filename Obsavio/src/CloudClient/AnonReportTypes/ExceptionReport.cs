/*
 * Describes an exception as a report. Its runtime type name becomes the report type, and the
 * report also carries the message, a combined stack trace, the hash code, the missing type name
 * for a TypeLoadException, and the depth, tag, parent and fatal flag set by the caller. Every
 * getter derived from the exception reads Exception, so that property must be set before
 * serialization.
 */
using System;
using Obsavio.WCF.IPC;
using System.Text;
using Newtonsoft.Json;

namespace Obsavio.CloudClient.AnonReportTypes {
    class ExceptionReport : AnonReport
    {
        [JsonIgnore]
        public Exception Exception { get; set; }

        public override string Type
        {
            get { return Exception.GetType().ToString(); }
        }

        [JsonProperty(PropertyName="message")]
        public string Message { get { return Exception.Message; } }

        [JsonProperty(PropertyName="stackTrace")]
        public string StackTrace { get { return CreateFullStackTrace(); } }

        [JsonProperty(PropertyName="depth")]
        public int Depth { get; set; }

        /// <summary>
        /// SendExceptionReport passes this value as Parent to the reports for inner loader
        /// exceptions, which links them to this report.
        /// </summary>
        [JsonProperty(PropertyName="hashcode")]
        public int HashCode { get { return Exception.GetHashCode(); } }

        [JsonProperty(PropertyName="missingType")]
        public string MissingType
        {
            get { return (Exception as System.TypeLoadException)?.TypeName; }
        }

        [JsonProperty(PropertyName="tag")]
        public string Tag { get; set; }

        [JsonProperty(PropertyName="parent")]
        public int? Parent { get; set; }

        [JsonProperty(PropertyName="fatal")]
        public bool Fatal { get; set; } = true;

        private string CreateFullStackTrace()
        {
            // An exception that was never thrown has a null StackTrace, which leaves the builder
            // empty.
            var stackTrace = new StringBuilder(Exception.StackTrace);
            stackTrace.AppendLine();
            var innerdepth = 0;

            // Walks the inner chain until the chain ends, the text reaches 8000 characters, 10000
            // levels are reached, or an exception is its own inner. The length is checked before
            // each step, so the last section can push the text past 8000.
            for (var ex = Exception.InnerException;
                 ex != null && stackTrace.Length < 8000 && innerdepth < 10000 && !ReferenceEquals(ex, ex.InnerException);
                 ex = ex.InnerException)
            {
                innerdepth++;
                // An inner exception whose message equals its own inner's message is skipped but
                // still counted. For a chain A, then B, then C, where B and C share a message,
                // only C is printed, as depth 2.
                if (ex.InnerException == null || !(ex.Message == ex.InnerException.Message))
                {
                    stackTrace.AppendLine("------------------------------------------------------------------");
                    stackTrace.Append("Inner Exception (depth = ");
                    stackTrace.Append(innerdepth);
                    stackTrace.AppendLine("):");
                    stackTrace.Append(ex.GetType());
                    stackTrace.Append(": ");
                    stackTrace.AppendLine(ex.Message);
                    stackTrace.AppendLine(ex.StackTrace);
                }
            }

            return stackTrace.ToString();
        }
    }
}
