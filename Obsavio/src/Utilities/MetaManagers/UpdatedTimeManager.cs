/*
 * Reads and sets a last-updated timestamp held in an UpdatedTimeMeta. Setting keeps the first such
 * meta or a new one, removes every UpdatedTimeMeta from the list, and appends the kept one at the
 * end.
 */
using System;
using System.Linq;
using Obsavio.Data.Credentials.Vault;

namespace Obsavio.Utilities.MetaManagers;

internal class UpdatedTimeManager
{
    public DateTime GetUpdatedTime(DecryptedVaultObject cred)
    {
        // Returns DateTime.MinValue when no meta or data exists.
        return GetUpdatedTimeProp([.. cred.Meta])?.Data?.UpdatedAt ?? DateTime.MinValue;
    }

    public Credential UpdateCredUpdatedTime(Credential cred, DateTime updatedAt)
    {
        var updatedMetaProps = cred.Meta.ToList();
        UpdatedTimeMeta updatedTimeMeta = GetOrCreateUpdatedTimeProp(GetUpdatedTimeProp(updatedMetaProps));
        // Stores the given time as passed; no clock is read here.
        updatedTimeMeta.Data.UpdatedAt = updatedAt;

        cred.Meta = updatedMetaProps.Where(static meta => meta is not UpdatedTimeMeta).Concat(updatedTimeMeta)
            .ToList();

        return cred;
    }

    private static UpdatedTimeMeta GetOrCreateUpdatedTimeProp(UpdatedTimeMeta? updatedTimeMeta)
    {
        return updatedTimeMeta ?? new UpdatedTimeMeta();
    }

    private static UpdatedTimeMeta? GetUpdatedTimeProp(System.Collections.Generic.IEnumerable<MetaPropertyBase> metas)
    {
        return metas.OfType<UpdatedTimeMeta>().FirstOrDefault();
    }
}
