/*
 * Declares the duplex preferences contract. The client calls IPreferencesService to read and
 * change key settings, lock passwords, subscription and two-factor state, and the service pushes
 * key changes back through IPreferencesServiceCallback. Operations marked IsOneWay = true return
 * void and give the caller no reply or fault, while the others are awaited or block until the
 * service answers. Both interfaces build on IIpcService and IIpcServiceCallback.
 */
using Obsavio.Data;
using Obsavio.WCF.IPC;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Obsavio.WCF
{
    [ServiceContract(Namespace = "http://obsavioUiService", Name = "IPreferencesService", CallbackContract = typeof(IPreferencesServiceCallback))]
    internal interface IPreferencesService : IIpcService
    {
        [OperationContract(Name = "GetKeys", IsOneWay = false)]
        Task<List<ObsavioInfo>> GetKeys(WindowsUserName windowsUser);

        [OperationContract(Name = "CurrentUserHasObsavio", IsOneWay = false)]
        bool CurrentUserHasObsavio();

        [OperationContract(Name = "SetCurrentUser", IsOneWay = true)]
        void SetCurrentUser(WindowsUserName windowsUser);

        /// <summary>
        /// Updates a key's name if credentials come from a vault user
        /// </summary>
        [OperationContract(Name = "SetKeyNameAuthenicated", IsOneWay = false)]
        Task<AuthenticatedKeyModificationResponse> SetKeyNameAuthenticated(KeyUID keyUid, string newName);

        /// <summary>
        /// Updates a key's name
        /// </summary>
        [OperationContract(Name = "SetKeyName", IsOneWay = false)]
        Task<AuthenticatedKeyModificationResponse> SetKeyName(KeyUID keyUid, string newName, string username, string password);

        [OperationContract(Name = "GetKeyName", IsOneWay = false)]
        string GetKeyName(KeyUID uid);

        /// <summary>
        /// SetAutolock is one-way, so a failure to apply it is not reported to the caller. The same
        /// holds for SetCurrentUser, ResetUpdateDevicePasswordUIOpen and SetDeviceUnlock.
        /// </summary>
        [OperationContract(Name = "SetAutolock", IsOneWay = true)]
        void SetAutolock(KeyUID keyUid, WindowsUserName windowsUser, bool autolock);

        [OperationContract(Name = "SetTxPower", IsOneWay = false)]
        Task SetTxPower(KeyUID keyUid, TxPowerSetting setting);

        [OperationContract(Name = "SetLowBatteryEmail", IsOneWay = false)]
        Task SetLowBatteryEmail(KeyUID keyUid, bool shouldEmail);

        /// <summary>
        /// SetLockPassword targets one key, while SetLockPasswordForAllKeys omits the KeyUID. Both
        /// take a second WindowsUserName, altUsername, and report the outcome as a bool.
        /// </summary>
        [OperationContract(Name = "SetLockPassword", IsOneWay = false)]
        bool SetLockPassword(WindowsUserName username, string password, KeyUID uid, WindowsUserName altUsername);

        [OperationContract(Name = "SetLockPasswordForAllKeys", IsOneWay = false)]
        bool SetLockPasswordForAllKeys(WindowsUserName username, string password, WindowsUserName altUsername);

        [OperationContract(Name = "CurrentUserHasLockPassword", IsOneWay = false)]
        bool CurrentUserHasLockPassword();

        [OperationContract(Name = "GetSubscriptionPopupFlag", IsOneWay = false)]
        Task<bool> GetSubscriptionPopupFlag();

        [OperationContract(Name = "UnsetSubscriptionPopupFlag", IsOneWay = false)]
        Task UnsetSubscriptionPopupFlag();

        [OperationContract(Name = "ManageSubscription", IsOneWay = false)]
        Task<string> ManageSubscription(UserID userId);

        [OperationContract(Name = "CheckSubscriptionStatus", IsOneWay = false)]
        Task<Subscription> CheckSubscriptionStatus(UserID userId);

        /// <summary>
        /// The two-factor operations return ApiStatusCode, which includes InvalidPin (-222) and
        /// NoPinSet (-225) for PIN outcomes.
        /// </summary>
        [OperationContract(Name = "CheckTwoFactorAuth", IsOneWay = false)]
        Task<ApiStatusCode> CheckTwoFactorAuth(UserID userId, string pin);

        [OperationContract(Name = "SetTwoFactorAuth", IsOneWay = false)]
        Task<ApiStatusCode> SetTwoFactorAuth(UserID userId, string password, string newPin);

        [OperationContract(Name = "ResetUpdateDevicePasswordUIOpen", IsOneWay = true)]
        void ResetUpdateDevicePasswordUIOpen(bool deactiveDeviceUnlock);

        /// <summary>
        /// sets device unlock for a specific key
        /// </summary>
        [OperationContract(Name = "SetDeviceUnlock", IsOneWay = true)]
        void SetDeviceUnlock(KeyUID keyUid, WindowsUserName windowsUser, bool unlock);

        /// <summary>
        /// gets device unlock value for a specific key
        /// </summary>
        [OperationContract(Name = "GetDeviceUnlock", IsOneWay = false)]
        bool GetDeviceUnlock(KeyUID keyUid, WindowsUserName windowsUser);

        /// <summary>
        /// FreezeKey, UnFreezeKey and RemoveKey each take the account email and password with the
        /// call, and report through AuthenticatedKeyModificationResponse.
        /// </summary>
        [OperationContract(Name = "FreezeKey", IsOneWay = false)]
        Task<AuthenticatedKeyModificationResponse> FreezeKey(KeyUID keyUid, string email, string password);

        [OperationContract(Name = "UnFreezeKey", IsOneWay = false)]
        Task<AuthenticatedKeyModificationResponse> UnFreezeKey(KeyUID keyUid, string email, string password);

        [OperationContract(Name = "RemoveKey", IsOneWay = false)]
        Task<AuthenticatedKeyModificationResponse> RemoveKey(KeyUID keyUid, string email, string password);

        [OperationContract(Name = "GetExtensionExists", IsOneWay = false)]
        bool GetExtensionExists();
    }

    /// <summary>
    /// This callback contract sets no Namespace or Name, so WCF applies its defaults. Every
    /// callback is one-way, so the service does not wait on the client when it pushes key changes.
    /// </summary>
    [ServiceContract]
    internal interface IPreferencesServiceCallback : IIpcServiceCallback
    {
        [OperationContract(Name = "KeyInfoChanged", IsOneWay = true)]
        void KeyInfoChanged(ObsavioInfo key);

        [OperationContract(Name = "KeyRemoved", IsOneWay = true)]
        void KeyRemoved(ObsavioInfo keyToRemove);

        [OperationContract(Name = "DeviceUnlockChanged", IsOneWay = true)]
        void DeviceUnlockChanged(ObsavioInfo keyToRemove, bool enabled);
    }
}
