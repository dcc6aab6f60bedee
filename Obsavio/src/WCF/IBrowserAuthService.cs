/*
 * Process-inspection contract: resolve a process's path, find its parent and its child process ids
 * filtered by image name, and read Firefox ids from a file. GetParentProcessId may return null.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace Obsavio.WCF
{
    [ServiceContract(Namespace = "http://obsavioUiService", Name = "IBrowserAuthService")]
    internal interface IBrowserAuthService
    {
        [OperationContract]
        string GetPath(int pid);

        [OperationContract]
        IEnumerable<string> GetFirefoxIds(string filePath);

        [OperationContract]
        int? GetParentProcessId(int id);

        [OperationContract]
        IEnumerable<int> GetChildProcessIds(int id, string imageName);
    }
}
