/*
 * Reads and writes a creation timestamp kept as a CreatedTimeMeta entry in an object's meta list.
 * Reading takes the first such entry. Updating finds the first entry or makes a new one and sets
 * its time. It then rebuilds the list without any CreatedTimeMeta and appends the updated entry.
 */
using Obsavio.Data.Credentials.Vault;
using Obsavio.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obsavio.Utilities.MetaManagers
{
    internal class CreatedTimeManager
    {
        public DateTime GetCreatedTime(DecryptedVaultObject cred)
        {
            var metas = cred.Meta.ToList();
            var createdTimeProp = GetCreatedTimeProp(metas);
            // If there is no created-time entry, or the entry has null data, the result is
            // DateTime.MinValue rather than an exception.
            return createdTimeProp?.Data?.CreatedAt ?? DateTime.MinValue;
        }

        public Credential UpdateCredCreatedTime(Credential cred, DateTime createdAt)
        {
            var metas = cred.Meta.ToList();
            var createdTimeProp = GetOrCreateCreatedTimeProp(GetCreatedTimeProp(metas));
            createdTimeProp.Data.CreatedAt = createdAt;
            // Duplicate entries collapse to one: every CreatedTimeMeta is dropped and only the
            // updated one is appended, so it ends up last in the list.
            cred.Meta = metas.Where( meta => meta is not CreatedTimeMeta).Concat(createdTimeProp).ToList();
            return cred;
        }

        private static CreatedTimeMeta GetOrCreateCreatedTimeProp(CreatedTimeMeta createdTimeMeta)
        {
            return createdTimeMeta ?? new CreatedTimeMeta();
        }

        private static CreatedTimeMeta GetCreatedTimeProp(IEnumerable<MetaPropertyBase> metas)
        {
            return metas.OfType<CreatedTimeMeta>().FirstOrDefault();
        }
    }
}
