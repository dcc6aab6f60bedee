/*
 * WCF data contract returning two flags from a credential check: whether the credentials were
 * valid and whether an exception was thrown.
 */
using System.Runtime.Serialization;

namespace Obsavio.Security
{
    [DataContract(Namespace = "http://obsavioUiService", Name = "ValidateCredentialsResponse")]
    public struct ValidateCredentialsResponse
    {
        [DataMember(Name = "Valid")]
        public readonly bool Valid;

        [DataMember(Name = "ExceptionThrown")]
        public readonly bool ExceptionThrown;

        public ValidateCredentialsResponse(bool valid, bool exceptionThrown)
        {
            Valid = valid;
            ExceptionThrown = exceptionThrown;
        }
    }
}
