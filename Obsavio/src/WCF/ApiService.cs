using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.ServiceModel;
using Obsavio.Data;
using Obsavio.Data.Credentials;
using Obsavio.Data.Credentials.Vault;
using Obsavio.WCF.IPC;
using Obsavio.Grpc;

namespace Obsavio.WCF
{
    /// <summary>
    /// Extends IUserDataService, so its operations come with this contract.
    /// </summary>
    [ServiceContract(Namespace = "http://obsavioUiService", Name= "IApiService")]
    internal interface IApiService : IUserDataService
    {
        #region Account Functionality

        /// <summary>
        /// Uses the Obsavio central server to validate the account with the server
        /// </summary>
        /// <param name="username">Email of the Account</param>
        /// <param name="password">Login password</param>
        /// <returns>true if able to login, false if not.</returns>
        [OperationContract(IsOneWay = false)]
        Task<ApiStatusCode> Login(string username, string password);


        /// <summary>
        /// Confirms the password is correct for the given key owner.
        /// Key owner can be either a vault or the key.
        /// This confirms with the server that the password is correct.
        /// </summary>
        /// <param name="owner">Key owner to verify the password with</param>
        /// <param name="password">Password to verify</param>
        /// <returns>True if password is correct, false if incorrect or we failed to verify</returns>
        [OperationContract(IsOneWay = false)]
        Task<bool> CheckMasterPassword(KeyOwner owner, string password);

        /// <summary>
        /// Register a new account on the Obsavio Central server
        /// </summary>
        /// <param name="regData">registration details of the account</param>
        /// <returns>status code of the registration</returns>
        [OperationContract(IsOneWay = false)]
        Task<ApiStatusCode> Register(RegistrationData regData);

        /// <summary>
        /// Resend Email Confirmation given an email address
        /// </summary>
        /// <param name="email">email address to lookup and send confimation for</param>
        /// <returns>Task of boolean, true if successfully sent</returns>
        [OperationContract(IsOneWay = false)]
        Task<bool> ResendEmailConfirmation(string email);

        /// <summary>
        /// Takes the key's current firmware number and answers with a string payload.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        Task<ApiResponse<string>> FirmwareUpdateCheck(int currentVersion);

        /// <summary>
        /// Register an account lock operation on a specific WindowsUser on the local device.
        /// </summary>
        /// <returns>Whether it was successful</returns>
        [OperationContract(IsOneWay = false)]
        Task<ApiStatusCode> RegisterLockInstall();

        /// <summary>
        /// Asynchronously confirm whether a particular email address is valid and verified
        ///
        /// note: error codes returned are verifyState
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        [OperationContract(IsOneWay = false)]
        Task<ApiStatusCode> ValidateEmail(string email);

        #endregion Account Functionality

        #region Vault Object Functionality

        /// <summary>
        /// Gets the vault objects of the vault user.
        /// </summary>
        /// <param name="vaultUser">Case sensitive windows username</param>
        /// <returns></returns>
        [OperationContract(IsOneWay = false)]
        Task<IEnumerable<DecryptedVaultObject>> GetAllVaultObjects(UserID vaultUser);

        /// <summary>
        /// Updates the vaultObject in the user's vault with the supplied values
        /// </summary>
        /// <param name="vaultObjects">vault objects to perform upsert with</param>
        /// <param name="vaultUser">Case sensitive windows username</param>
        /// <returns></returns>
        [OperationContract(IsOneWay = false)]
        Task<ApiStatusCode> UpdateVaultObjects(IEnumerable<DecryptedVaultObject> vaultObjects, UserID vaultUser);

        /// <summary>
        /// Creates a new vault object in the user's vault
        /// </summary>
        /// <returns>id of the new object or status code on error return</returns>
        [OperationContract(IsOneWay = false)]
        Task<ApiResponse<CredID>> CreateNewVaultObjects(string name, string url, string username, string password, bool isTwoFactorAuth, UserID vaultUser);

        /// <summary>
        /// Batch add; returns one CredID per created object.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        Task<ApiResponse<List<CredID>>> AddNewVaultObjects(IEnumerable<CredentialFactoryData> vaultObjects, UserID vaultUser);

        /// <summary>
        /// Deletes the specified vault objects
        /// </summary>
        /// <param name="credIds">ids of the object to delete</param>
        /// <param name="vaultUser">Case sensitive windows username</param>
        /// <returns>db row count or status code on error return</returns>
        [OperationContract(IsOneWay = false)]
        Task<ApiStatusCode> DeleteVaultObjects(IEnumerable<CredID> credIds, UserID vaultUser);

        /// <summary>
        /// Deletes the specified vault object
        /// </summary>
        /// <param name="credId">id of the object to delete</param>
        /// <param name="vaultUser">Case sensitive windows username</param>
        /// <returns>db row count or status code on error return</returns>
        [OperationContract(IsOneWay = false)]
        Task<ApiStatusCode> DropVaultObject(CredID credId, UserID vaultUser);

        /// <summary>
        /// Lists the users who share a credential, as seen by vaultUser.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        Task<IEnumerable<VaultUser>> GetVaultObjectUsers(UserID vaultUser, CredID credId);

        /// <summary>
        /// The caller sends the object key already wrapped as a SharePackage, along with the role
        /// to grant.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        Task<ApiStatusCode> ShareVaultObject(UserID vaultUser, UserID recipientId, CredID credId, SharePackage currentObjKey, VaultUserPermissions permission);

        /// <summary>
        /// Forces key password migrate if outstanding migration is available.
        /// </summary>
        /// <param name="vaultUser">windows account name</param>
        /// <returns>true if update completed, false if update failed</returns>
        [OperationContract(IsOneWay = false)]
        Task<bool> ForceMigrate(UserID vaultUser);

        #endregion Vault Object Functionality

        [OperationContract(IsOneWay = false)]
        Task<string> CheckForUpdate();

        #region Obsavio Commands/Status
        [OperationContract(IsOneWay = false)]
        Task<ApiStatusCode> ReadyToPair();

        /// <summary>
        /// Not one-way, so the caller waits for it to finish even though nothing is returned.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        void RegisterLockId();
        #endregion
    }

    /// <summary>
    /// One-way, so the service never waits on the client.
    /// </summary>
    [ServiceContract]
    internal interface IApiServiceCallback : IIpcServiceCallback
    {
        [OperationContract(IsOneWay = true)]
        void Tickle();
    }

    [ServiceContract]
    internal interface IApiCallbackServiceCallback : IIpcServiceCallback
    {
        /// <summary>
        /// Pushes changed vault objects to clients without waiting for them.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UpdateVaultObjects(IEnumerable<ChangedVaultObject> objects);
    }
}
