// Stand-in for WMI's ManagementClass (System.Management), compiled into Obsavio only where the OS
// is not Windows, where System.Management throws PlatformNotSupportedException. It has only what
// Helper.GetWmiValue uses, and answers the two classes that Helper.GetUniqueMachineId asks for
// from this machine's own identifiers: win32_processor/processorID from /proc/cpuinfo and
// Win32_BaseBoard/SerialNumber from the board's DMI serial, else the machine id.
using System.Security.Cryptography;
using System.Text;

namespace System.Management
{
    internal sealed class ManagementClass : IDisposable
    {
        private readonly string path;

        public ManagementClass(string path)
        {
            this.path = path;
        }

        public IEnumerable<Instance> GetInstances()
        {
            var properties = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);
            switch (path.ToLowerInvariant())
            {
                case "win32_processor":
                    properties["processorID"] = new PropertyData(ProcessorId());
                    break;
                case "win32_baseboard":
                    properties["SerialNumber"] = new PropertyData(FirstReadable("/sys/class/dmi/id/board_serial", "/etc/machine-id", "/var/lib/dbus/machine-id"));
                    break;
            }
            return properties.Count == 0 ? Array.Empty<Instance>() : new[] { new Instance(properties) };
        }

        /// <summary>
        /// The identifying lines of the first processor (vendor, family, model, stepping, or the
        /// implementer and part on Arm), as 16 hex digits like the CPUID-based processorID.
        /// </summary>
        private static string ProcessorId()
        {
            string[] keys = { "vendor_id", "cpu family", "model", "stepping", "CPU implementer", "CPU architecture", "CPU variant", "CPU part", "CPU revision" };
            var identity = File.Exists("/proc/cpuinfo")
                ? string.Join("\n", File.ReadLines("/proc/cpuinfo").TakeWhile(line => line.Trim().Length > 0)
                    .Where(line => keys.Contains(line.Split(':')[0].Trim())))
                : Environment.ProcessorCount.ToString();
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(identity)), 0, 8);
        }

        private static string FirstReadable(params string[] files)
        {
            foreach (var file in files)
            {
                try
                {
                    var value = File.ReadAllText(file).Trim();
                    if (value.Length > 0) { return value; }
                }
                catch (Exception e) when (e is IOException or UnauthorizedAccessException) { }
            }
            return string.Empty;
        }

        public void Dispose()
        {
        }

        internal sealed class Instance
        {
            public Instance(IReadOnlyDictionary<string, PropertyData> properties) { Properties = properties; }
            public IReadOnlyDictionary<string, PropertyData> Properties { get; }
        }

        internal sealed class PropertyData
        {
            public PropertyData(object value) { Value = value; }
            public object Value { get; }
        }
    }
}
