/*
 * Implements a Windows credential provider exposed to COM. CredentialProvider answers calls made
 * through ICredentialProvider, describing six fields through CredentialProviderDescriptors and,
 * for logon and unlock, building one ObsavioCredProv per parsable line of a usernames file. Each
 * ObsavioCredProv opens its own IPC service connection on a background task and applies the
 * service's in-range snapshot. It then switches its tile between a password box and a one-click
 * message, depending on whether the data for its user is marked in range. SetUsageScenario and
 * Advise feed state that is read when GetCredentialCount first builds the list, so they must be
 * called before it. Logger offers stack-frame tracing helpers and a timestamped file log whose
 * calls are kept only when HEAVYLOGS is defined.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CredentialProvider.Interop;
using Obsavio.SystemInfo;
using Obsavio.Grpc;
using Obsavio.WCF;
using Microsoft.Win32;
using System.ServiceModel;
using System.Threading.Tasks;
using ICredentialProvider = CredentialProvider.Interop.ICredentialProvider;
using System.Runtime.InteropServices;
using System.Security;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Obsavio.CredentialProvider
{
    /// <summary>
    /// Holds the field descriptors reported to the logon UI, keyed by FieldId. The constructor
    /// registers six, so Count is 6 unless more are set later.
    /// </summary>
    public class CredentialProviderDescriptors
    {
        private readonly Dictionary<FieldId, _CREDENTIAL_PROVIDER_FIELD_DESCRIPTOR> desc;

        public _CREDENTIAL_PROVIDER_FIELD_DESCRIPTOR this[FieldId id]
        {
            get { return desc[id]; }
            // Stamps dwFieldID from the key before storing, so a descriptor's ID always matches
            // the FieldId it is filed under, whatever the caller put there.
            set { value.dwFieldID = (uint) id; desc[id] = value; }
        }

        public int Count { get { return desc.Count; } }
       
        public CredentialProviderDescriptors()
        {
            desc = new Dictionary<FieldId, _CREDENTIAL_PROVIDER_FIELD_DESCRIPTOR>();

            // GetFieldDescriptorAt casts its index straight to FieldId, so the six FieldId values
            // used here must be exactly 0 through Count - 1, or a lookup throws
            // KeyNotFoundException.
            this[FieldId.TileImage] = new _CREDENTIAL_PROVIDER_FIELD_DESCRIPTOR
            {
                cpft = _CREDENTIAL_PROVIDER_FIELD_TYPE.CPFT_TILE_IMAGE,
                pszLabel = "Obsavio"
            };

            this[FieldId.IconLabel] = new _CREDENTIAL_PROVIDER_FIELD_DESCRIPTOR {
                cpft = _CREDENTIAL_PROVIDER_FIELD_TYPE.CPFT_LARGE_TEXT,
                pszLabel = "Obsavio"
            };

            this[FieldId.Username] = new _CREDENTIAL_PROVIDER_FIELD_DESCRIPTOR {
                cpft = _CREDENTIAL_PROVIDER_FIELD_TYPE.CPFT_COMBOBOX,
                pszLabel = "Username"
            };

            this[FieldId.Password] = new _CREDENTIAL_PROVIDER_FIELD_DESCRIPTOR {
                cpft = _CREDENTIAL_PROVIDER_FIELD_TYPE.CPFT_PASSWORD_TEXT,
                pszLabel = "Password"
            };

            this[FieldId.SubmitButton] = new _CREDENTIAL_PROVIDER_FIELD_DESCRIPTOR {
                cpft = _CREDENTIAL_PROVIDER_FIELD_TYPE.CPFT_SUBMIT_BUTTON,
                pszLabel = "Submit"
            };

            this[FieldId.Message] = new _CREDENTIAL_PROVIDER_FIELD_DESCRIPTOR {
                cpft = _CREDENTIAL_PROVIDER_FIELD_TYPE.CPFT_SMALL_TEXT,
                pszLabel = "Message"
            };

        }
    }

    /// <summary>
    /// Pairs a descriptor with the field's current text and its display and interactive states.
    /// FieldType and Label read and write straight through to Descriptor rather than keeping their
    /// own copies.
    /// </summary>
    public class CredentialProviderField
    {
        public _CREDENTIAL_PROVIDER_FIELD_DESCRIPTOR Descriptor;
        public String Value { get; set; }

        public _CREDENTIAL_PROVIDER_FIELD_TYPE FieldType
        {
            get { return Descriptor.cpft; }
            set { Descriptor.cpft = value; }
        }

        public _CREDENTIAL_PROVIDER_FIELD_STATE State { get; set; }
        public _CREDENTIAL_PROVIDER_FIELD_INTERACTIVE_STATE InteractiveState { get; set; }

        public String Label
        {
            get { return Descriptor.pszLabel; }
            set { Descriptor.pszLabel = value; }
        }

        public CredentialProviderField()
        {
            Descriptor = new _CREDENTIAL_PROVIDER_FIELD_DESCRIPTOR();
            // Starts as an empty string rather than null, so readers can use Value without a null
            // check.
            Value = String.Empty;
        }
    }

    /// <summary>
    /// Fields keyed by their numeric ID. The FieldId indexer casts to uint, so both key styles
    /// reach the same entry.
    /// </summary>
    public class CredentialProviderFieldCollection : Dictionary<uint, CredentialProviderField>
    {
        public CredentialProviderField this[FieldId id]
        {
            get { return base[(uint) id]; }
            set { base[(uint) id] = value; }
        }

        /// <summary>
        /// Linear scan comparing by reference, since the class defines no equality. Returns the
        /// first matching key, or null when the field is not in the collection.
        /// </summary>
        public uint? GetKeyFor(CredentialProviderField field)
        {
            foreach (var kvp in this)
            {
                if (field == kvp.Value)
                    return kvp.Key;
            }

            return null;
        }

        public Boolean AnyOf(Func<CredentialProviderField, Boolean> pred)
        {
            return Values.Any(pred);
        }

        /// <summary>
        /// Unlike AnyOf, which returns false on an empty collection, this throws
        /// InvalidOperationException when no field matches, as Enumerable.First does.
        /// </summary>
        public CredentialProviderField FirstOf(Func<CredentialProviderField, Boolean> pred)
        {
            return Values.First(pred);
        }
    }


    /// <summary>
    /// Controller for one listed user's tile. It owns the UI manager and tile, keeps an IPC service
    /// connection, and toggles the tile's fields as in-range data for its user arrives.
    /// </summary>
    internal class ObsavioCredProv : ICredProvServiceCallback, IIpcServiceCallback
    {
        private readonly WindowsUser user;
        private readonly UInt32 callbackContext;
        private readonly CredProvWcfClient client;
        private ICredProvService credProvService;

        /// <summary>
        /// Last InRange value applied. It starts false, so on older Windows the first update raises
        /// CredentialsChanged only if it reports in range.
        /// </summary>
        private bool lastUnlockValue;

        public CredentialProviderUiManager UiManager { get; private set; }
        public ICredentialProviderEvents ProviderCallbackHolster { get; }

        public CredentialProviderTile Tile
        {
            // Tile is owned by the UI manager; it is the object GetCredentialAt hands out.
            get { return UiManager.Tile; }
        }

        public ObsavioCredProv(WindowsUser user, CredentialProviderDescriptors descriptors, ICredentialProviderEvents providerCallbackHolster, UInt32 callbackContext)
        {
            // Both suspend and resume fall back to the password layout, so the tile does not keep
            // an in-range state across sleep. Other power modes leave the tile alone.
            SystemEvents.PowerModeChanged += (sender, args) =>
            {
                switch (args.Mode)
                {
                    case PowerModes.Resume:
                    case PowerModes.Suspend:
                        NoKeyInRange();
                        break;
                    default:
                        break;
                }
            };

            ProviderCallbackHolster = providerCallbackHolster;
            lastUnlockValue = false;

            this.user = user;
            this.callbackContext = callbackContext;
            UiManager = new CredentialProviderUiManager(user, descriptors);

            // The client gets this instance as its context before the connection is opened.
            // OpenWcf then runs on the thread pool, so the constructor returns without waiting on
            // IPC.
            client = new CredProvWcfClient {Context = this};
            Task.Run(new Action(OpenWcf));

        }

        ~ObsavioCredProv()
        {
            // Runs when the garbage collector finalizes this instance. A service that was never
            // obtained is skipped by the null-conditional call.
            CloseWcf();
        }

        private async void OpenWcf()
        {
            Logger.LogMethodCall();

            // Steps run in order: the initial snapshot is applied first, then the tile is given
            // the service and the login handler, and the service callbacks are opened last.
            credProvService = await client.MakeIpcService();

            var initialData = (await credProvService?.GetInRangeData());

            // A null snapshot becomes an empty array. UpdateInRange treats that as having no entry
            // for this user and leaves the tile unchanged.
            UpdateInRange(initialData ?? new CredProvData[0]);

            Tile.OnLoggedIn += TileOnOnLoggedIn;
            Tile.CredProvService = credProvService;

            credProvService?.OpenServiceCallbacks();
        }

        public void CloseWcf()
        {
            Logger.LogMethodCall();

            credProvService?.ShutdownServiceCallbacks();
        }

        /// <summary>
        /// Once the tile reports a login, in-range updates are stopped by shutting down the
        /// callback channel.
        /// </summary>
        private void TileOnOnLoggedIn(object sender, EventArgs eventArgs)
        {
            Logger.LogMethodCall();

            credProvService?.ShutdownServiceCallbacks();
        }

        /// <summary>
        /// Switches to one-click mode: the password box is hidden, the message is shown, and the
        /// submit button is placed beside the message and focused. Submitting then uses the
        /// password taken from the in-range data.
        /// </summary>
        private void KeyInRange()
        {
            Logger.LogMethodCall();

            UiManager.SetFieldState(FieldId.Password, _CREDENTIAL_PROVIDER_FIELD_STATE.CPFS_HIDDEN);
            UiManager.SetFieldState(FieldId.Message, _CREDENTIAL_PROVIDER_FIELD_STATE.CPFS_DISPLAY_IN_SELECTED_TILE);
            UiManager.SetFieldSubmitButton(FieldId.SubmitButton, FieldId.Message);
            UiManager.SetFieldInteractiveState(FieldId.SubmitButton, _CREDENTIAL_PROVIDER_FIELD_INTERACTIVE_STATE.CPFIS_FOCUSED);
            UiManager.SetMessage("        Login with Obsavio");
            Logger.LogMethodLeave();
        }

        /// <summary>
        /// Restores the normal layout as the inverse of KeyInRange, except that focus goes to the
        /// password box and the message text is left as last set.
        /// </summary>
        private void NoKeyInRange()
        {
            Logger.LogMethodCall();

            UiManager.SetFieldState(FieldId.Password, _CREDENTIAL_PROVIDER_FIELD_STATE.CPFS_DISPLAY_IN_SELECTED_TILE);
            UiManager.SetFieldState(FieldId.Message, _CREDENTIAL_PROVIDER_FIELD_STATE.CPFS_HIDDEN);
            UiManager.SetFieldSubmitButton(FieldId.SubmitButton, FieldId.Password);
            UiManager.SetFieldInteractiveState(FieldId.Password, _CREDENTIAL_PROVIDER_FIELD_INTERACTIVE_STATE.CPFIS_FOCUSED);
            Logger.LogMethodLeave();
        }

        /// <summary>
        /// Applies one batch of in-range data to this user. Entries are matched by exact string
        /// equality on user.FullyQualifiedName. A null batch, or one with no matching entry,
        /// changes nothing, not even lastUnlockValue.
        /// </summary>
        public void UpdateInRange(IEnumerable<CredProvData> inRangeData)
        {
            Logger.LogMethodCall();

            if (inRangeData == null)
            {
                Logger.LogMethodLeave();
                return;
            }

            // Materializes the sequence once, unless it is already a list.
            var inRangeEntries = inRangeData as IList<CredProvData> ?? inRangeData.ToList();
            var forSelf = inRangeEntries.FirstOrDefault(uir => uir.Username == user.FullyQualifiedName);

            if (forSelf == null)
            {
                Logger.LogMethodLeave();
                return;
            }

            // When InRange is true, the supplied password is copied onto the user and the message
            // layout is shown. When false, the password is cleared so an earlier one cannot be
            // submitted, and the password box is shown.
            if (forSelf.InRange)
            {
                user.Password = forSelf.Password;
                KeyInRange();
            }
            else
            {
                user.Password = "";
                NoKeyInRange();
            }

            // Before Windows 8 the tile would not refresh on its own, so CredentialsChanged is
            // raised only when the in-range state actually flips, not on every update.
            if (new LegacySystemInfo().GetWindowsVersion() < WindowsVersion.Windows8 && lastUnlockValue != forSelf.InRange)
            {
                // changes to the value of IsAutoLogonWithUsageScenario only seem to
                // be observed on Windows 8+ => simulate CredentialsChanged event elsewhere
                ProviderCallbackHolster.CredentialsChanged(callbackContext);
            }

            // Recorded after the comparison above. For example, updates of false, true, true,
            // false on a pre-Windows 8 system raise CredentialsChanged on the second and fourth
            // only.
            lastUnlockValue = forSelf.InRange;

            Logger.LogMethodLeave();
        }
    }

    // ReSharper disable once InconsistentNaming
    public class Logger
    {
        /// <summary>
        /// Target of LogText. The folder is not created here, so if it is missing the append throws
        /// and the exception is swallowed.
        /// </summary>
        const string FILE = @"C:\Windows\ServiceProfiles\LocalService\AppData\Roaming\Obsavio\logs\Credprov.log";

        public string LogPrefix { get; set; }

        public void Fatal(string message)
        {
        }

        public void Error(string message)
        {
        }

        public void Warn(string message)
        {
        }

        public void Info(string message)
        {
        }

        public void Debug(string message)
        {
        }

        /// <summary>
        /// Conditional, so calls to it are dropped at compile time unless HEAVYLOGS is defined for
        /// the calling code. Each entry is prefixed with local time to the millisecond in
        /// yyyy-MM-dd HH:mm:ss,fff form and ends with a bare newline.
        /// </summary>
        [Conditional("HEAVYLOGS")]
        public static void LogText(string text)
        {
            try
            {
                Console.WriteLine(text);
                File.AppendAllText(FILE, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss,fff} {text}\n");
            }
            catch (Exception)
            {
                // can crash if reading from other sessions...
                try
                {
                    Console.WriteLine("(Skipped logging)");
                }
                catch (Exception)
                {
                }
            }


        }

        /// <summary>
        /// Follows InnerException links until it reaches the innermost exception, so e ends up as
        /// the root cause. An exception with no inner one stops at once.
        /// </summary>
        public static void LogException(Exception e)
        {
            while (true)
            {
                if (e.InnerException == null)
                {
                    break;
                }

                e = e.InnerException;
            }
        }

        /// <summary>
        /// NoInlining keeps this method as its own stack frame, so frame 1 of the new StackTrace is
        /// the direct caller, whose method is then read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogMethodCall()
        {
            var st = new StackTrace();
            var sf = st.GetFrame(1);

            var currentMethodName = sf.GetMethod();
        }

        /// <summary>
        /// Same caller lookup as the parameterless overload. par receives the caller's arguments,
        /// for example the usage scenario and flags from SetUsageScenario.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogMethodCall(params object[] par)
        {
            var st = new StackTrace();
            var sf = st.GetFrame(1);

            var currentMethodName = sf.GetMethod();
        }


        /// <summary>
        /// Exit-side counterpart of LogMethodCall; NoInlining is needed for the same reason, so
        /// that frame 1 is the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogMethodLeave()
        {
            var st = new StackTrace();
            var sf = st.GetFrame(1);

            var currentMethodName = sf.GetMethod();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void LogMethodLeave(object returnVal)
        {
            var st = new StackTrace();
            var sf = st.GetFrame(1);

            var currentMethodName = sf.GetMethod();
        }
    }


    /// <summary>
    /// COM class registered under the GUID in Definitions. All of its calls arrive through the
    /// ICredentialProvider interface.
    /// </summary>
    [ComVisible(true)]
    [Guid(Definitions.CredentialProviderUID)]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Obsavio.CredentialProvider")]
    public class CredentialProvider : ICredentialProvider
    {
        private _CREDENTIAL_PROVIDER_USAGE_SCENARIO usageScenario = _CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_INVALID;
        /// <summary>
        /// True only until the first GetCredentialCount. No member sets it back, so the credential
        /// list is built once per provider instance.
        /// </summary>
        private bool rebuildEnumeratedCredentials = true;
        /// <summary>
        /// Set by Advise and copied into each ObsavioCredProv when credentials are enumerated. An
        /// Advise that arrives after that enumeration therefore does not reach tiles that already
        /// exist.
        /// </summary>
        internal ICredentialProviderEvents CredentialProviderEvents;
        internal uint CredentialProviderEventsAdviseContext;

        private readonly List<ObsavioCredProv> credentialedUsers;
        private readonly CredentialProviderDescriptors descriptors;

        public CredentialProvider()
        {
            // Each construction adds one more handler to the process-wide UnhandledException
            // event.
            RegisterExceptionHandling();
            credentialedUsers = new List<ObsavioCredProv>();
            descriptors = new CredentialProviderDescriptors();
        }

        private static void RegisterExceptionHandling()
        {
            AppDomain.CurrentDomain.UnhandledException += (sender, args) =>
            {
                var e = (Exception)args.ExceptionObject;
                Logger.LogException(e);
            };
        }

        /// <summary>
        /// The scenario is stored even when unsupported, and CreateEnumeratedCreds then builds no
        /// tiles for it. Only logon and unlock return S_OK; the listed unsupported scenarios return
        /// E_NOTIMPL, and any other value returns E_INVALIDARG.
        /// </summary>
        public int SetUsageScenario(_CREDENTIAL_PROVIDER_USAGE_SCENARIO cpus, uint dwFlags)
        {
            Logger.LogMethodCall(cpus, dwFlags);

            usageScenario = cpus;

            switch (cpus)
            {
                case _CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_LOGON:
                case _CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_UNLOCK_WORKSTATION:
                    return HResultValues.S_OK;
                case _CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_INVALID:
                case _CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_CHANGE_PASSWORD:
                case _CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_CREDUI:
                case _CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_PLAP:
                    return HResultValues.E_NOTIMPL;
                default:
                    return HResultValues.E_INVALIDARG;
            }
        }

        public int SetSerialization(ref _CREDENTIAL_PROVIDER_CREDENTIAL_SERIALIZATION pcpcs)
        {
            Logger.LogMethodCall();

            // No incoming serialization is accepted, so the provider never starts from credentials
            // passed in by the caller.
            return HResultValues.E_NOTIMPL;
        }

        public int Advise(ICredentialProviderEvents pcpe, uint upAdviseContext)
        {
            Logger.LogMethodCall(pcpe, upAdviseContext);

            // A null sink still returns S_OK but leaves any earlier sink and context in place.
            if (pcpe != null)
            {
                CredentialProviderEventsAdviseContext = upAdviseContext;
                CredentialProviderEvents = pcpe;
                // GetIUnknownForObject adds the one reference that is held until UnAdvise
                // releases it.
                Marshal.GetIUnknownForObject(pcpe);
            }

            Logger.LogMethodLeave();

            return HResultValues.S_OK;
        }

        public int UnAdvise()
        {
            Logger.LogMethodCall();

            if (CredentialProviderEvents != null)
            {
                var o = Marshal.GetIUnknownForObject(CredentialProviderEvents);

                // Releases the reference just taken and the one that Advise held.
                Marshal.Release(o);
                Marshal.Release(o);

                // Cleared so that a second UnAdvise skips the releases.
                CredentialProviderEvents = null;
                CredentialProviderEventsAdviseContext = 0;
            }

            Logger.LogMethodLeave();

            return HResultValues.S_OK;
        }

        public int GetFieldDescriptorCount(out uint pdwCount)
        {
            Logger.LogMethodCall();

            pdwCount = (uint) descriptors.Count;

            return HResultValues.S_OK;
        }

        /// <summary>
        /// Copies descriptor dwIndex into CoTaskMem memory and writes that pointer into the
        /// caller's slot ppcpfd. Ownership of the block passes to the caller, which frees it with
        /// CoTaskMemFree under the COM out-parameter convention.
        /// </summary>
        public int GetFieldDescriptorAt(uint dwIndex, [Out] IntPtr ppcpfd)
        {
            Logger.LogMethodCall(dwIndex);

            // Rejects out-of-range indexes before the FieldId cast. For example, index 6 is
            // refused when six descriptors exist.
            if (dwIndex >= descriptors.Count)
                return HResultValues.E_INVALIDARG;

            var descriptor = descriptors[(FieldId)dwIndex];
            var ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(descriptor));

            Marshal.StructureToPtr(descriptor, ptr, false);
            Marshal.StructureToPtr(ptr, ppcpfd, false);

            Logger.LogMethodLeave();

            return HResultValues.S_OK;
        }

        public int GetCredentialCount(out uint pdwCount, out uint pdwDefault, out int pbAutoLogonWithDefault)
        {
            Logger.LogMethodCall();

            // Reports index 0 as the default tile with auto logon off, however many tiles are
            // built.
            pdwDefault = 0;
            pbAutoLogonWithDefault = 0;

            // The list is cleared before it is filled, so a rebuild cannot duplicate tiles.
            if (rebuildEnumeratedCredentials)
            {
                rebuildEnumeratedCredentials = false;
                ReleaseEnumeratedCreds();
                CreateEnumeratedCreds();
            }

            pdwCount = (uint) credentialedUsers.Count;

            Logger.LogMethodLeave();

            return HResultValues.S_OK;
        }

        public int GetCredentialAt(uint dwIndex, out ICredentialProviderCredential ppcpc)
        {
            Logger.LogMethodCall(dwIndex);

            // The current usage scenario is stamped onto the tile each time it is fetched, so the
            // tile handed out carries the latest scenario.
            var credentialTile = credentialedUsers[(int)dwIndex].Tile;
            credentialTile.UsageScenario = usageScenario;

            ppcpc = credentialTile;

            return HResultValues.S_OK;
        }

        private void ReleaseEnumeratedCreds()
        {
            Logger.LogMethodCall();

            credentialedUsers.Clear();

            Logger.LogMethodLeave();
        }

        private void CreateEnumeratedCreds()
        {
            Logger.LogMethodCall();
            // Only logon and unlock build tiles. Every other scenario leaves the list empty, so
            // GetCredentialCount reports 0.
            switch (usageScenario)
            {
                case _CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_LOGON:
                case _CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_UNLOCK_WORKSTATION:
                    EnumerateCredentials();
                    break;
                case _CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_INVALID:
                case _CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_CHANGE_PASSWORD:
                case _CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_CREDUI:
                case _CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_PLAP:
                default:
                    break;
            }

            Logger.LogMethodLeave();
        }

        private void EnumerateCredentials()
        {
            Logger.LogMethodCall();

            // One line per user. If the file is missing, ReadAllLines throws out of
            // GetCredentialCount. Duplicate lines yield duplicate tiles, and each ObsavioCredProv
            // created opens its own IPC connection.
            var usernames = File.ReadAllLines(@"C:\Windows\ServiceProfiles\LocalService\AppData\Roaming\Obsavio\usernames.list");
            foreach (var username in usernames)
            {
                WindowsUser parsedUser;
                if (WindowsUser.TryMakeWindowsUser(username, out parsedUser))
                {
                    credentialedUsers.Add(new ObsavioCredProv(parsedUser, descriptors, CredentialProviderEvents, CredentialProviderEventsAdviseContext));
                }
                else
                {
                    // Unparsable lines are skipped; the note is written only when HEAVYLOGS is
                    // defined.
                    Logger.LogText("Cannot parse username: " + username);
                }
            }

            Logger.LogMethodLeave();
        }

    }
}
