/*
 * Mutable carrier for an e-mail, password and name sent across the service boundary; no member is
 * checked.
 */
using System.Runtime.Serialization;

namespace Obsavio.WCF.IPC
{
    [DataContract(Namespace = "http://obsavioUiService", Name = "RegistrationData")]
    internal class RegistrationData
    {
        [DataMember(Name = "Email")]
        public string Email { get; set; }

        [DataMember(Name = "Password")]
        public string Password { get; set; }

        [DataMember(Name = "Name")]
        public string Name { get; set; }
    }
}
