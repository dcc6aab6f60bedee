/*
 * Declares the contract the tray app calls on the service. Both operations are one-way, and unlike
 * the other service contracts this one does not extend IIpcService.
 */
using Obsavio.Data;
using System.ServiceModel;

namespace Obsavio.WCF
{
    [ServiceContract(Namespace = "http://obsavioUiService", Name = "ITrayAppService", CallbackContract = typeof(ITrayAppCallback))]
    internal interface ITrayAppService
    {
        [OperationContract(IsOneWay = true)]
        void Open();

        [OperationContract(IsOneWay = true)]
        void SetCurrentWindowsUser(WindowsUserName windowsUser);
    }
}
