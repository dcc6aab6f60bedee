using Obsavio.Data;
using Obsavio.WCF.IPC;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Obsavio.WCF
{
	[ServiceContract(Namespace = "http://obsavioUiService", Name = "IAccountRecoveryService")]
	interface IAccountRecoveryService
	{
		/// <summary>
		/// Validate a user with a Recovery Key string
		/// </summary>
		/// <param name="userId">the user to validate against</param>
		/// <param name="recoveryKeyString">User supplied recovery key string (formatted)</param>
		/// <returns></returns>
		[OperationContract(IsOneWay = false)]
		Task<byte[]> ValidateRecoveryKey(UserID userId, string recoveryKeyString);

		/// <summary>
		/// Returns the server's response together with a string alongside it.
		/// </summary>
		[OperationContract(IsOneWay = false)]
		Task<(AuthenticatedKeyModificationResponse, string)> GenerateRecoveryKey(ObsavioInfo key, string username, string password);

		[OperationContract(IsOneWay = false)]
		Task<AuthenticatedKeyModificationResponse> DeleteRecoveryKey(string username, string password);

		/// <summary>
		/// Checks with the existing session instead of asking for credentials.
		/// </summary>
		[OperationContract(IsOneWay = false)]
		Task<bool> HasRecoveryKeyWithSession(UserID userId);

		[OperationContract(IsOneWay = false)]
		Task<AuthenticatedKeyModificationResponse> HasRecoveryKey(UserID userId, string username, string password);
	}
}
