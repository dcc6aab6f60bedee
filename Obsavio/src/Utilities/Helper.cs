/*
 * Static helpers used across the program: byte, hex and GUID conversions, version-number packing,
 * English list formatting, reflection lookups that map a type string to a class in an assembly
 * loaded by name, machine identification through WMI, and browser handling on Windows. The browser
 * methods share one path. GetDefaultBrowser reads the user's http ProgId from the registry, and
 * OpenBrowser and CheckForBrowserExtension both switch on its result. FindInstalledBrowsers
 * instead searches the uninstall registry keys through CheckInstalled and SearchReg.
 * GetVersionNumber and MakePrettyVersionName are inverses over one decimal packing.
 */
using System.Net.Mail;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System.Management;
using Microsoft.Win32;
using System.Diagnostics;
using System.Reflection.Metadata;
using System.Runtime.CompilerServices;

namespace Obsavio.Utilities
{
    internal static class Helper
    {
        /// <summary>
        /// Reverses the byte order of the first three GUID fields (4, 2 and 2 bytes) and keeps the
        /// last 8 bytes as they are. For 00112233-4455-6677-8899-aabbccddeeff, ToByteArray yields
        /// 33 22 11 00 55 44 77 66 88..., and the reversals give 00 11 22 33 44 55 66 77 88.... New
        /// Guid reads those bytes back as 33221100-5544-7766-8899-aabbccddeeff.
        /// </summary>
        internal static Guid ReverseOrderGuid(Guid guid)
        {
            return new Guid(
                guid.ToByteArray()
                    .Take(4)
                    .Reverse()
                    .Concat(
                        guid.ToByteArray()
                            .Skip(4)
                            .Take(2)
                            .Reverse()
                            .Concat(
                                guid.ToByteArray()
                                    .Skip(6)
                                    .Take(2)
                                    .Reverse()
                                    .Concat(guid.ToByteArray().Skip(8))
                            )
                    )
                    .ToArray());
        }

        /// <summary>
        /// Null or empty input returns false before any parsing. Otherwise the text is valid
        /// exactly when the MailAddress constructor accepts it, and only its format, argument and
        /// null exceptions are turned into false.
        /// </summary>
        internal static bool ValidateEmail(string email)
        {
            if (String.IsNullOrEmpty(email)) return false;
            try
            {
                new MailAddress(email);
                return true;
            }
            catch (Exception e) when (e is FormatException or ArgumentException or ArgumentNullException)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes each byte as two lowercase hex digits joined by the separator, so {0x0A, 0xFF}
        /// with ":" gives "0a:ff". A null sequence makes Select throw ArgumentNullException, which
        /// yields an empty string.
        /// </summary>
        internal static string ByteArrayToHexString(this IEnumerable<byte> array, string separator)
        {
            try
            {
                return string.Join(separator, array.Select(a => $"{a:x2}").ToArray());
            }
            catch (ArgumentNullException)
            {
                return "";
            }
        }

        internal static string ByteArrayToHexString(this IEnumerable<byte> array, char separator)
        {
            return ByteArrayToHexString(array, separator.ToString());
        }

        internal static string ByteArrayToHexString(this IEnumerable<byte> array)
        {
            return ByteArrayToHexString(array, "");
        }

        /// <summary>
        /// Reads up to two bytes as a big-endian value and pads missing high bytes with zeros:
        /// {0x01, 0x02} gives 258, {0xFF} gives 255 and an empty sequence gives 0. The list is
        /// reversed on little-endian hosts because BitConverter reads in host order.
        /// </summary>
        internal static ushort ByteArrayToUShort(this IEnumerable<byte> array)
        {
            var byteArray = array as byte[] ?? array.ToArray();
            // Three or more bytes cannot fit in a ushort, so they are rejected rather than
            // truncated.
            if (byteArray.Count() > 2) throw new ArgumentException("Given array was too long");
            var list = new List<byte>(byteArray);
            while (list.Count < 2)
                list.Insert(0, 0);
            if (BitConverter.IsLittleEndian)
                list.Reverse();
            return BitConverter.ToUInt16(list.ToArray(), 0);
        }

        /// <summary>
        /// Joins items as an English list with a serial comma: ["a"] gives "a", ["a","b"] gives "a
        /// and b", and ["a","b","c"] gives "a, b, and c".
        /// </summary>
        internal static string Commaize(IEnumerable<string> sequence)
        {
            var list = sequence as IList<string> ?? sequence.ToList();
            switch (list.Count)
            {
                case 0:
                    return "";
                case 1:
                    return list.First();
                case 2:
                    return list.First() + " and " + list.Last();
                default:
                    return string.Join(", ", list.Take(list.Count - 1)) + ", and " + list.Last();
            }
        }

        /// <summary>
        /// Copies the whole sequence into a list before running the action, so a lazy source is
        /// fully enumerated before the first call.
        /// </summary>
        internal static void ForEach<T>(this IEnumerable<T> e, Action<T> a)
        {
            e.ToList().ForEach(a);
        }

        public static long GetVersionNumber()
        {
            var v = GetVersion();
            return v.Major * 1000000000L + v.Minor * 1000000L + v.Build * 1000L + v.Revision;
        }

        public static Version GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }

        /// <summary>
        /// Parses the text as a decimal integer through Convert.ToInt64, so non-numeric text throws
        /// FormatException.
        /// </summary>
        public static string MakePrettyVersionName(string apiVersionCode)
        {
            return MakePrettyVersionName(Convert.ToInt64(apiVersionCode));
        }

        public static string MakePrettyVersionName(long apiVersionCode)
        {
            long major = apiVersionCode / 1000000000;
            apiVersionCode %= 1000000000;
            long minor = apiVersionCode / 1000000;
            apiVersionCode %= 1000000;
            long build = apiVersionCode / 1000;
            apiVersionCode %= 1000;
            long revision = apiVersionCode;
            return new Version((int)major, (int)minor, (int)build, (int)revision).ToString();
        }

        /// <summary>
        /// Scans naively and returns the first index at which subseq occurs in full in source, or
        /// -1. For source {1,2,3,2,3} and subseq {2,3}, the match is found at i = 1. The inner loop
        /// breaks on the first mismatch or when it runs past the end of source. An empty subseq
        /// never reaches the match check, so it gives -1.
        /// </summary>
        public static int IndexOfSubSequence(byte[] source, byte[] subseq)
        {
            for (int i = 0; i < source.Length; i++)
            for (int j = 0; j < subseq.Length; j++)
            {
                if (i + j >= source.Length || source[i + j] != subseq[j]) break;
                if (j == subseq.Length - 1)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Parses hex text into bytes. Without a separator the characters are taken in pairs, so
        /// "a1ff" gives {0xA1, 0xFF}. With a separator each piece is parsed on its own, so "a1:ff"
        /// with ":" gives the same. A non-hex piece makes Byte.Parse throw FormatException.
        /// </summary>
        internal static byte[] StringToByteArray(string data, string? separator = null)
        {
            // Null data yields null rather than an empty array.
            if (data == null)
            {
                return null;
            }

            if (String.IsNullOrEmpty(separator))
            {
                return data.ToCharArray().Chunk(2, true).Select(chunk => Byte.Parse(String.Join("", chunk), System.Globalization.NumberStyles.HexNumber))
                    .ToArray();
            }
            {
                return data.Split(new string[] { separator }, StringSplitOptions.None)
                    .Select(s => Byte.Parse(s, System.Globalization.NumberStyles.HexNumber))
                    .ToArray();
            }
        }

        /// <summary>
        /// Swaps the two bytes. For 0x1234, input &gt;&gt; 8 is 0x12 and input &lt;&lt; 8 is
        /// 0x123400 as an int. The cast to ushort keeps 0x3400, so the result is 0x3412.
        /// </summary>
        internal static ushort UShortReverseBytes(ushort input)
        {
            return (ushort)((input >> 8) | (input << 8));
        }

        /// <summary>
        /// Builds the string from cryptographic random draws. GetInt32's upper bound is exclusive,
        /// so each character lies between code 48 ('0') and 121 ('y'), which includes some
        /// punctuation between the digits and the letters.
        /// </summary>
        internal static string GetRandomString(int length)
        {
            var bob = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                bob.Append((char)(RandomNumberGenerator.GetInt32(48, 122)));
            }

            return bob.ToString();
        }

        /// <summary>
        /// Lazily yields the directory's own files first, then descends into each subdirectory
        /// depth-first. Nothing is read from disk until the caller enumerates.
        /// </summary>
        public static IEnumerable<FileInfo> GetFilesRecursive(this DirectoryInfo dir)
        {
            //yield all of this dir's files
            foreach (var f in dir.GetFiles())
                yield return f;

            //yield all the files from all child dirs
            foreach (var d in dir.GetDirectories())
            foreach (var f in d.GetFilesRecursive())
                yield return f;
        }

        /// <summary>
        /// Maps a type string to a new instance of the matching class in the assembly loaded by
        /// name at this assembly's version. Every call reloads that assembly and builds one
        /// instance of each type that has a parameterless constructor and a DecryptedVaultObject
        /// base. It then reads each instance's non-public Type property. Instances without such a
        /// string are skipped, and a later class with the same string replaces an earlier one. An
        /// unknown type string throws KeyNotFoundException from the dictionary lookup.
        /// </summary>
        internal static object GetVaultObjectFromString(string type)
        {
            // Compares base types by simple name only and walks up until a type has no base. Only
            // descendants match, never the named class itself.
            bool InheritsFromVaultData(Type t)
            {
                while (t.BaseType?.Name != null)
                {
                    if (t.BaseType?.Name == "DecryptedVaultObject") return true;
#pragma warning disable EV17
                    t = t.BaseType;
#pragma warning restore EV17
                }

                return false;
            }

            var vaultDataClasses = Assembly
                .Load($"RalneTro, Version={Helper.GetVersion()}")
                .DefinedTypes
                .Where(InheritsFromVaultData)
                .Select(t => t.GetConstructor(Type.EmptyTypes))
                .Select(c => c?.Invoke(null))
                .ToList();

            var typeToClassMap = new Dictionary<string, object>();
            foreach (var v in vaultDataClasses)
            {
                if (v?.GetType().GetProperty("Type",
                        BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy)
                        ?.GetValue(v) is
                    string t)
                {
                    typeToClassMap[t] = v;
                }
            }

            return typeToClassMap[type];
        }

        /// <summary>
        /// Performs the same lookup as GetVaultObjectFromString against another assembly loaded by
        /// name, for types with a base named UsageObject. It returns the matched Type rather than
        /// the instance; the instances are built only to read their Type property.
        /// </summary>
        internal static Type GetUsageTypeFromString(string type)
        {
            bool InheritsFromUsageObject(Type t)
            {
                while (t.BaseType?.Name != null)
                {
                    if (t.BaseType?.Name == "UsageObject") return true;
#pragma warning disable EV17
                    t = t.BaseType;
#pragma warning restore EV17
                }

                return false;
            }

            var UsageDataClasses = Assembly
                .Load($"ObsavioData, Version={Helper.GetVersion()}")
                .DefinedTypes
                .Where(InheritsFromUsageObject)
                .Select(t => t.GetConstructor(Type.EmptyTypes))
                .Select(c => c?.Invoke(null))
                .ToList();

            var typeToClassMap = new Dictionary<string, Type>();
            foreach (var v in UsageDataClasses)
            {
                var t = v?.GetType();
                if (t?.GetProperty("Type",
                        BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy)
                        ?.GetValue(v) is
                    string st)
                {
                    typeToClassMap[st] = t;
                }
            }

            return typeToClassMap[type];
        }

        /// <summary>
        /// Passes the token's ToString text to the string overload.
        /// </summary>
        internal static object GetVaultObjectFromString(JToken type)
        {
            return GetVaultObjectFromString(type.ToString());
        }

        internal static Type GetUsageTypeFromString(JToken type)
        {
            return GetUsageTypeFromString(type.ToString());
        }

        /// <summary>
        /// Joins the processor ID and the baseboard serial number from WMI behind fixed Z and M
        /// markers. A value WMI cannot supply becomes empty, so the shortest result is "ZM".
        /// </summary>
        public static string GetUniqueMachineId()
        {
            var cpuInfo = GetWmiValue("win32_processor", "processorID");
            var boardInfo = GetWmiValue("Win32_BaseBoard", "SerialNumber");

            return $"Z{cpuInfo}M{boardInfo}";
        }

        /// <summary>
        /// Returns the key's value from the first instance of the WMI class whose property reads
        /// without throwing. A missing property or null value on one instance falls through to the
        /// next, and if none can be read the result stays empty.
        /// </summary>
        private static string GetWmiValue(string path, string key)
        {
            var result = string.Empty;
            using var wmiClass = new ManagementClass(path);
            foreach (var managementBaseObject in wmiClass.GetInstances())
            {
                try
                {
                    result = managementBaseObject.Properties[key].Value.ToString();
                    break;
                }
                catch (Exception ex)
                {
                    // Ignored...
                }
            }

            return result;
        }


        /// <summary>
        /// Looks in both the 64-bit and the 32-bit (Wow6432Node) uninstall lists under HKLM, so an
        /// entry in either view counts.
        /// </summary>
        private static bool CheckInstalled(string appName)
        {
            return SearchReg("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall", "DisplayName", appName) ||
                   SearchReg("SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall", "DisplayName",
                       appName);
        }

        private static bool SearchReg(string regPath, string key, string value)
        {
            using var regKey = Registry.LocalMachine.OpenSubKey(regPath);
            if (regKey == null) return false;

            // Substring match on DisplayName, so "Firefox" also matches names such as "Mozilla
            // Firefox (x64 en-US)". Each subkey is closed once its value is read.
            return regKey.GetSubKeyNames().Select(keyName =>
                {
                    using var subKey = regKey.OpenSubKey(keyName);
                    return subKey?.GetValue(key) as string;
                })
                .Where(displayName => displayName != null)
                .Any(displayName => displayName!.Contains(value));
        }

        /// <summary>
        /// Builds the list in a fixed order. BrowserApplication.Edge is added from the OS major
        /// version alone, with no registry check. The other entries each need an uninstall entry
        /// whose display name contains the given text.
        /// </summary>
        internal static List<BrowserApplication> FindInstalledBrowsers()
        {
            var browserPaths = new List<BrowserApplication>();
            if (Environment.OSVersion.Version.Major >= 10)
            {
                browserPaths.Add(BrowserApplication.Edge);
            }

            if (CheckInstalled("Microsoft Edge"))
            {
                browserPaths.Add(BrowserApplication.EdgeChrome);
            }

            if (CheckInstalled("Google Chrome"))
            {
                browserPaths.Add(BrowserApplication.Chrome);
            }

            if (CheckInstalled("Firefox"))
            {
                browserPaths.Add(BrowserApplication.Firefox);
            }

            if (CheckInstalled("Opera Stable"))
            {
                browserPaths.Add(BrowserApplication.Opera);
            }

            return browserPaths;
        }

        /// <summary>
        /// Maps the ProgId the user chose for http links to a browser. A missing key or value gives
        /// Unknown, and so does any ProgId not listed. The FirefoxURL case matches by substring;
        /// every other case needs the exact text.
        /// </summary>
        internal static BrowserApplication GetDefaultBrowser()
        {
            using var key = Registry.CurrentUser.OpenSubKey(
                "Software\\Microsoft\\Windows\\Shell\\Associations\\UrlAssociations\\http\\UserChoice");
            var progId = key?.GetValue("Progid");
            if (progId == null) return BrowserApplication.Unknown;
            switch (progId.ToString())
            {
                case "IE.HTTP":
                    return BrowserApplication.InternetExplorer;
                case { } s when s.Contains("FirefoxURL"):
                    return BrowserApplication.Firefox;
                case "ChromeHTML":
                    return BrowserApplication.Chrome;
                case "OperaStable":
                    return BrowserApplication.Opera;
                case "MSEdgeHTM":
                    return BrowserApplication.EdgeChrome;
                case "AppXq0fevzme2pys62n3e0fbqa7peapykr8v":
                    return BrowserApplication.Edge;
                default:
                    return BrowserApplication.Unknown;
            }
        }

        internal static void OpenBrowser(string url)
        {
            var b = GetDefaultBrowser();

            ProcessStartInfo? psi;
            switch (b)
            {
                case BrowserApplication.Chrome:
                    psi = new ProcessStartInfo("chrome");
                    psi.Arguments = url;
                    break;
                case BrowserApplication.Firefox:
                    psi = new ProcessStartInfo("firefox");
                    psi.Arguments = url;
                    break;
                case BrowserApplication.Edge:
                    psi = new ProcessStartInfo("microsoft-edge:https://" + url);
                    break;
                case BrowserApplication.EdgeChrome:
                    psi = new ProcessStartInfo("msedge");
                    psi.Arguments = url;
                    break;
                case BrowserApplication.Opera:
                    psi = new ProcessStartInfo("opera");
                    psi.Arguments = url;
                    break;
                case BrowserApplication.InternetExplorer:
                    psi = new ProcessStartInfo("IExplorer.exe");
                    psi.Arguments = url;
                    break;
                case BrowserApplication.Brave:
                    psi = new ProcessStartInfo("brave");
                    psi.Arguments = url;
                    break;
                case BrowserApplication.Vivaldi:
                    psi = new ProcessStartInfo("vivaldi");
                    psi.Arguments = url;
                    break;
                // Every other browser falls back to the shell's handler for an https URI built
                // from the URL. Malformed URLs and launch failures are ignored, and the early
                // return keeps psi from being used unassigned below.
                case BrowserApplication.Unknown:
                default:
                    try
                    {
                        var uri = new Uri("https://" + url);
                        if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                            Process.Start(new ProcessStartInfo(uri.ToString()) { UseShellExecute = true });
                    }
                    catch (Exception ex)
                    {
                        //Ignored
                    }

                    return;
            }

            psi.UseShellExecute = true;
            Process.Start(psi);
        }

        /// <summary>
        /// Checks for the extension in the default browser only. Browsers without a check here,
        /// including Unknown, report true.
        /// </summary>
        internal static bool CheckForBrowserExtension()
        {
            var b = GetDefaultBrowser();

            switch (b)
            {
                case BrowserApplication.Chrome:
                    return CheckChrome();
                case BrowserApplication.Firefox:
                    return CheckFirefox();
                case BrowserApplication.Edge:
                    return CheckEdge();
                case BrowserApplication.EdgeChrome:
                    return CheckEdgeChrome();
                case BrowserApplication.Opera:
                    return CheckOpera();
                case BrowserApplication.Unknown:
                default:
                    return true;
            }
        }

        /// <summary>
        /// Counts the extension as installed when its ID folder exists under the Extensions
        /// directory of the Default profile. No other profile is looked at.
        /// </summary>
        private static bool CheckChrome()
        {
            return Directory.Exists(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "Google\\Chrome\\User Data\\Default\\Extensions\\", "ihmelecnjfkpjfhnofdegegekeeoiiel"));
        }

        /// <summary>
        /// Applies the same folder test to the BrowserApplication.EdgeChrome Default profile, here
        /// under roaming rather than local application data.
        /// </summary>
        private static bool CheckEdgeChrome()
        {
            return Directory.Exists(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "Microsoft\\Edge\\User Data\\Default\\Extensions", "ihmelecnjfkpjfhnofdegegekeeoiiel"));
        }

        /// <summary>
        /// Reads prefs.json in every profile folder whose name matches "*.default*" and reports
        /// true if any of them contains the extension's ID. A missing Profiles folder or prefs.json
        /// makes the file-system call throw instead of returning false.
        /// </summary>
        private static bool CheckFirefox()
        {
            var profileFolderPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "Mozilla\\Firefox\\Profiles\\");

            var profileFolderNames = Directory.GetDirectories(profileFolderPath, "*.default*");

            return profileFolderNames.Select(profileFolderName =>
                    File.ReadAllText(Path.Combine(profileFolderName, "prefs.json")))
                .Any(content => content.Contains("obsavioFirefox@obsavio.com"));
        }

        /// <summary>
        /// Applies the same folder test as CheckChrome to the Opera Stable profile under roaming
        /// application data.
        /// </summary>
        private static bool CheckOpera()
        {
            return Directory.Exists(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "Opera Software\\Opera Stable\\Extensions\\", "ehpcdpimipgmimemejmlnbiaacpmmgcg"));
        }

        /// <summary>
        /// Counts the extension as installed when any package folder with the fixed name prefix
        /// exists under the local Packages directory.
        /// </summary>
        private static bool CheckEdge()
        {
            var profileFolderPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "Packages");

            var profileFolderNames = Directory.GetDirectories(profileFolderPath, "ObsavioInc.ObsavioforEdge*");

            return profileFolderNames.Any();
        }

        /// <summary>
        /// Walks the base chain in the same way as the local check in GetVaultObjectFromString. It
        /// is true only for strict descendants of a type named DecryptedVaultObject, compared by
        /// Name regardless of namespace.
        /// </summary>
        internal static bool InheritsFromDecryptedVaultObject(Type t)
        {
            while (t.BaseType?.Name != null)
            {
                if (t.BaseType?.Name == "DecryptedVaultObject") return true;
#pragma warning disable EV17
                t = t.BaseType;
#pragma warning restore EV17
            }

            return false;
        }
    }
}
