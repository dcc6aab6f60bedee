/*
 * Holds process-wide static state: four settable context objects and six cached service
 * references, one for each contract.
 */
using System.Reflection;
using System.ServiceModel;
using Obsavio.Data.Credentials;
using Obsavio.Data.Credentials.Vault;
using Obsavio.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Obsavio.WCF
{
    internal class UiWcfClient
    {
        #region Logging
        private static readonly Logger log = Logging.Log.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        /// <summary>
        /// Public static setters let any caller replace a context, and the value is shared by all
        /// code in the process.
        /// </summary>
        public static object UiContext { get; set; }
        public static object BtContext { get; set; }
        public static object PrefContext { get; set; }
        public static object ApiCallbackContext { get; set; }

        /// <summary>
        /// Private and static, so each reference is shared across the whole process.
        /// </summary>
        private static IUiService uiService;
        private static IApiService apiService;
        private static IBluetoothService bluetoothService;
        private static IPreferencesService prefService;
        private static IApiCallbackService apiCallbackService;
        private static IAccountRecoveryService accountRecoveryService;
    }
}
