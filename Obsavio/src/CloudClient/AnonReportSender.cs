/*
 * Defines anonymous report payloads and sends them as JSON. AnonReport gives every report a type
 * plus platform, machine id, app version and executable name, all read through getters when the
 * report is serialized, and each subclass names its type and adds its own fields. AnonReportSender
 * builds a report, turns it into a JObject with null members left out, and posts it to a primary
 * server. It tries a fallback server only when the first attempt throws. The typed Send methods
 * are thin wrappers over SendReportData.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Obsavio.WCF.IPC;
using Obsavio.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obsavio.CloudClient.AnonReportTypes;

namespace Obsavio.CloudClient
{
    abstract class AnonReport
    {
        /// <summary>
        /// Written as the "type" field. Each subclass returns its own constant, except
        /// ExceptionReport, which uses the exception's type name.
        /// </summary>
        [JsonProperty(PropertyName="type")]
        public abstract string Type { get; }

        [JsonProperty(PropertyName = "platform")]
        public string Platform { get { return "windows"; } }

        /// <summary>
        /// Recomputed through Helper each time a report is serialized.
        /// </summary>
        [JsonProperty(PropertyName = "machineId")]
        public string MachineId { get { return Obsavio.Utilities.Helper.GetUniqueMachineId(); } }

        [JsonProperty(PropertyName = "appVersion")]
        public string AppVersion { get { return Obsavio.Utilities.Helper.GetVersion().ToString(); } }

        /// <summary>
        /// The current AppDomain's friendly name, read at serialization time.
        /// </summary>
        [JsonProperty(PropertyName = "exe")]
        public string Exe { get { return AppDomain.CurrentDomain.FriendlyName; } }

        [JsonConstructor]
        public AnonReport()
        {
        }
    }

    class DTUReport : AnonReport
    {
        public override string Type
        {
            get { return "DateTimeUpdate"; }
        }

        /// <summary>
        /// The Bluetooth operation's integer result as passed to SendDTUReport.
        /// </summary>
        [JsonProperty(PropertyName = "bluetoothOpResult")]
        public int BluetoothOpResult { get; set; }
    }

    class InvalidPairingStateReport : AnonReport
    {
        public override string Type
        {
            get { return "invalidPairingState"; }
        }

        [JsonIgnore]
        public PairingState State { get; set; }

        [JsonProperty(PropertyName = "state")]
        public int IntState { get { return (int)State; } }
    }

    /// <summary>
    /// Shared base for the three reports that carry a process name and a signature.
    /// </summary>
    abstract class ProcNameAndSigAnonReport : AnonReport
    {
        [JsonProperty(PropertyName = "procName")]
        public virtual string ProcName { get; set; }

        [JsonProperty(PropertyName = "signature")]
        public virtual string Signature { get; set; }

        protected ProcNameAndSigAnonReport()
        {
        }
    }

    class SigMismatchReport : ProcNameAndSigAnonReport
    {
        public override string Type
        {
            get { return "sigMismatch"; }
        }
    }

    class UACReport : AnonReport
    {
        public override string Type
        {
            get { return "ServiceHadToBeStarted"; }
        }

        [JsonProperty(PropertyName = "serviceName")]
        public string ServiceName { get; set; }
    }

    class UnknownBrowserExeReport : ProcNameAndSigAnonReport
    {
        public override string Type { get { return "unknownBin"; } }
    }

    class UntrustedButSignedReport : ProcNameAndSigAnonReport
    {
        public override string Type { get { return "sigButUntrusted"; } }
    }

    class NullEekReport : AnonReport
    {
        public override string Type
        {
            get { return "nullEek"; }
        }

        /// <summary>
        /// The user id is sent as its ToString text; UserId itself is not serialized.
        /// </summary>
        [JsonProperty(PropertyName="user")]
        public string StringUserId {  get { return UserId.ToString(); } }

        [JsonIgnore]
        public UserID UserId { get; set; }
    }

    class AnonReportSender
    {
        private readonly EasyHttpClient httpClient;

        public AnonReportSender()
        {
            httpClient = new EasyHttpClient();
        }

        /// <summary>
        /// JObject.FromObject runs every getter here, synchronously, so a getter that throws is
        /// caught in SendReportData just like a network failure. NullValueHandling.Ignore drops
        /// null members, for example missingType when the exception is not a TypeLoadException.
        /// </summary>
        private Task<bool> SendReportDataWithUrl(string url, AnonReport data)
        {
            return httpClient.DoPostRequest(url, "send", JObject.FromObject(data, new JsonSerializer() { NullValueHandling = NullValueHandling.Ignore }));
        }

        /// <summary>
        /// Falls back only on an exception. If the primary server answers with an error status, the
        /// method returns false and the fallback is never tried. If the fallback also throws, the
        /// result is false.
        /// </summary>
        public async Task<bool> SendReportData(AnonReport data)
        {
            try
            {
                return await SendReportDataWithUrl(ReportServer("OBSAVIO_REPORTS_PRIMARY", "https://reports-primary.example:8051/"), data);
            }
            catch (Exception)
            {
                try
                {
                    return await SendReportDataWithUrl(ReportServer("OBSAVIO_REPORTS_FALLBACK", "https://reports-fallback.example:8052/"), data);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The report server's address: the named environment variable when it is set (to point
        /// reports at another server, such as one on this machine), else the given default.
        /// </summary>
        private static string ReportServer(string setting, string defaultUrl)
        {
            // An empty variable counts as unset.
            return Environment.GetEnvironmentVariable(setting) is { Length: > 0 } url ? url : defaultUrl;
        }

        public Task SendDTUReport(int btOpResult)
        {
            return SendReportData(new DTUReport() { BluetoothOpResult = btOpResult });
        }

        public async Task<bool> SendExceptionReport(Exception e, string tag = null, int depth = 0, int? parent = null, bool fatal = true)
        {
            var report = new Obsavio.CloudClient.AnonReportTypes.ExceptionReport() { Exception = e, Tag = tag, Depth = depth, Parent = parent, Fatal = fatal };
            var result = await SendReportData(report);

            if (e is System.Reflection.ReflectionTypeLoadException rtle)
            {
                // Inner reports are sent concurrently, one level deeper, each naming the outer
                // report's hashcode as its parent.
                var sub = await Task.WhenAll(rtle.LoaderExceptions.Select(ex => SendExceptionReport(ex, "rtleInner", depth + 1, report.HashCode, true)));

                // Combines all results with &, so the result is true only when the outer report
                // and every inner one succeeded; for example, true, true, false gives false.
                result &= sub.Aggregate((curr, next) => curr & next);
            }

            return result;
        }

        /// <summary>
        /// Blocks on the task, and any exception, wrapped or not, becomes false.
        /// </summary>
        public bool SyncSendExceptionReport(Exception e, string tag = null, bool fatal = true)
        {
            try
            {
                return SendExceptionReport(e, tag, fatal: fatal).Result;
            }
            catch (Exception)
            {

            }
            return false;
        }

        public Task<bool> SendUnknownBrowserExe(string procName, string signature)
        {
            return SendReportData(new UnknownBrowserExeReport() { ProcName = procName, Signature = signature });
        }

        /// <summary>
        /// Returns Task, so callers can wait for the send but cannot read its success flag; the
        /// same holds for the other senders that return Task.
        /// </summary>
        public Task SendSigMismatch(string procName, string signature)
        {
            return SendReportData(new SigMismatchReport() { ProcName = procName, Signature = signature });
        }

        public Task SendUACReport(string serviceName)
        {
            return SendReportData(new UACReport() { ServiceName = serviceName });
        }

        public Task SendUntrustedButSigned(string procName, string signature)
        {
            return SendReportData(new UntrustedButSignedReport() { ProcName = procName, Signature = signature });
        }

        public Task SendInvalidPairingState(PairingState pairingProcessState)
        {
            return SendReportData(new InvalidPairingStateReport() { State = pairingProcessState });
        }

        public Task SendNullEek(UserID user)
        {
            return SendReportData(new NullEekReport() { UserId = user });
        }

        public Task SendNimError(JToken errorContent)
        {
            return SendReportData(new Obsavio.CloudClient.AnonReportTypes.NimErrorReport() { Message = errorContent });
        }

        public Task SendUiWhatTheFuckAreYouDoing(string[] args, int page)
        {
            return SendReportData(new Obsavio.CloudClient.AnonReportTypes.SendUiWhatTheFuckAreYouDoingReport()
            {
                Args = args,
                Page = page
            });
        }
    }
}
