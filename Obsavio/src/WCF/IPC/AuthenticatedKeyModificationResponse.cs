/*
 * Carries two status codes and a flag across the service boundary. The codes travel as plain ints,
 * and the typed properties convert to and from ApiStatusCode on every access.
 */
using System.Runtime.Serialization;

namespace Obsavio.WCF.IPC
{
    /// <summary>
    /// A response to the web API which signals whether a response occurred.
    /// </summary>
    [DataContract(Namespace = "http://obsavioUiService", Name = "AuthenticatedKeyModificationResponse")]
    public class AuthenticatedKeyModificationResponse
    {
        /// <summary>
        /// Not serialized itself; it reads and writes RawLoginApiResponse, so the typed and raw
        /// values can never disagree.
        /// </summary>
        [IgnoreDataMember]
        internal ApiStatusCode LoginApiResponse
        {
            get
            {
                // The cast checks no range: an int with no matching ApiStatusCode member comes
                // back as that bare number.
                return (ApiStatusCode)this.RawLoginApiResponse;
            }
            set
            {
                this.RawLoginApiResponse = (int)value;
            }
        }

        [IgnoreDataMember]
        internal ApiStatusCode ApiCallResponse
        {
            get
            {
                return (ApiStatusCode)this.RawApiCallResponse;
            }
            set
            {
                this.RawApiCallResponse = (int)value;
            }
        }

        [DataMember(Name = "RawLoginApiResponse")]
        public int RawLoginApiResponse { get; private set; }

        [DataMember(Name = "RawApiCallResponse")]
        public int RawApiCallResponse { get; private set; }

        [DataMember(Name = "ChangedInLocal")]
        public bool ChangedInLocal { get; private set; }

        /// <summary>
        /// Goes through the typed setters, which store each code as its int value in the serialized
        /// properties.
        /// </summary>
        internal AuthenticatedKeyModificationResponse(ApiStatusCode loginApiResponse, ApiStatusCode apiCallCallResponse, bool changedInLocal)
        {
            this.LoginApiResponse = loginApiResponse;
            this.ApiCallResponse = apiCallCallResponse;
            this.ChangedInLocal = changedInLocal;
        }
    }
}
