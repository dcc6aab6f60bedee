/*
 * Declares the callback contract the service uses to reach the tray application to open screens,
 * lock the workstation, report idle time, emulate keyboard input and check file signatures.
 * One-way members are fire-and-forget. Members with return values, such as GetIdleTime,
 * StartServices and KeyboardType, make the service wait until the tray app replies.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace Obsavio.WCF
{
    [ServiceContract]
    internal interface ITrayAppCallback
    {
        [OperationContract(Name = "OpenObsavioUpdater", IsOneWay = true)]
        void OpenObsavioUpdater(string version, IEnumerable<string> patchNotes);

        [OperationContract(Name = "OpenFirmwareUpdateScreen", IsOneWay = true)]
        void OpenFirmwareUpdateScreen();

        [OperationContract(Name = "LockWorkstation", IsOneWay = true)]
        void LockWorkstation();

        [OperationContract(Name = "GetIdleTime", IsOneWay = false)]
        double GetIdleTime();

        [OperationContract(Name = "StartServices", IsOneWay = false)]
        bool StartServices();

        [OperationContract(Name = "RestartBrowserAuthService", IsOneWay = false)]
        bool RestartBrowserAuthService();

        [OperationContract(Name = "OpenToPage", IsOneWay = true)]
        void OpenToPage(string arg);

        /// <summary>
        /// KeyboardType reports its outcome as a KeyboardEmulationResponse code. GetTitleProcessId
        /// returns int? so that it can answer null.
        /// </summary>
        [OperationContract(Name = "KeyboardType", IsOneWay = false)]
        KeyboardEmulationResponse KeyboardType(int pid, string content, string key, bool triggerFocus);

        [OperationContract(Name = "ReleaseBrowserFocus", IsOneWay = true)]
        void ReleaseBrowserFocus();

        [OperationContract(Name = "GetFFPath", IsOneWay = false)]
        string GetFFPath();

        [OperationContract(Name = "Authenticode", IsOneWay = false)]
        (bool valid, string path) Authenticode(string path);

        [OperationContract(Name = "GetTitleProcessId", IsOneWay = false)]
        int? GetTitleProcessId(string processName);
    }
}
