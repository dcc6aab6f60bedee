/*
 * Serializable pair of a status code and a payload, returned across the service boundary under the
 * shared contract namespace.
 */
using System.Runtime.Serialization;

namespace Obsavio.WCF.IPC
{
    [DataContract(Namespace = "http://obsavioUiService", Name = "ApiResponse")]
    public class ApiResponse<T>
    {
        [DataMember(Name = "Status")]
        internal readonly ApiStatusCode Status;

        [DataMember(Name = "Data")]
        internal readonly T Data;

        internal ApiResponse(ApiStatusCode status, T data)
        {
            this.Status = status;
            this.Data = data;
        }

        /// <summary>
        /// Lets callers unpack a response with tuple syntax, for example var (status, data) =
        /// response.
        /// </summary>
        internal void Deconstruct(out ApiStatusCode statusCode, out T data)
        {
            statusCode = this.Status;
            data = this.Data;
        }
    }
}
