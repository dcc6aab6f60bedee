/*
 * Declares a request-reply contract for vault account lookups. It has no callback contract, so it
 * carries no messages started by the service. GetVaultUserName and GetVaultUserNameAlt both return
 * a user name, one keyed by VaultEmail and the other by UserID. Only GetVaultEmail wraps its
 * result in ApiResponse.
 */
using Obsavio.Data;
using Obsavio.WCF.IPC;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Obsavio.WCF
{
    [ServiceContract(Namespace = "http://obsavioUiService", Name = "IUserDataService")]
    internal interface IUserDataService
    {
        [OperationContract(Name = "GetVaultUserName", IsOneWay = false)]
        Task<string> GetVaultUserName(VaultEmail email);

        [OperationContract(Name = "GetVaultUserNameAlt", IsOneWay = false)]
        Task<string> GetVaultUserNameAlt(UserID userId);

        [OperationContract(Name = "GetUserId", IsOneWay = false)]
        Task<KeyOwner> GetUserId(VaultEmail email);

        [OperationContract(Name = "GetVaultEmail", IsOneWay = false)]
        Task<ApiResponse<VaultEmail>> GetVaultEmail(UserID userId);
    }
}
