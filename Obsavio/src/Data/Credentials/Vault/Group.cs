/*
 * Holds a vault group's id and name under lower-case JSON keys and capitalised DataContract names.
 * The string constructor wraps the id in GroupID and hands off to the typed constructor.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Obsavio.Data;
using Newtonsoft.Json;

namespace Obsavio.Data.Credentials.Vault
{
    [DataContract(Namespace = "http://obsavioUiService", Name = "Group")]
    internal class Group
    {
        [JsonProperty("groupId")]
        [DataMember(Name = "GroupId")]
        internal GroupID GroupId { get; set; }

        [JsonProperty("name")]
        [DataMember(Name = "Name")]
        internal string Name { get; set; }
        /// <summary>
        /// Without JsonProperty or DataMember on a DataContract class, Users is left out of both
        /// JSON and DataContract output, and no constructor sets it.
        /// </summary>
        internal List<KeyOwner> Users { get; set; }

        [JsonConstructor]
        public Group()
        {

        }

        public Group(string groupId, string name)
            : this(new GroupID(groupId), name)
        {
        }

        public Group(GroupID groupId, string name)
        {
            GroupId = groupId;
            Name = name;
        }


    }
}
