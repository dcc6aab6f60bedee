/*
 * Records, for each edited credential, the username and password it had before, by comparing it
 * with the copy held in a shared per-user dictionary, and trims that record to recent or newest
 * entries. UpdateCredHistory runs the steps per credential: merge duplicate history metas, get or
 * create the one meta, maybe add an entry, prune, then put the meta back into Meta. The dictionary
 * is held by reference, so it must still hold the pre-edit objects when the result is enumerated.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Obsavio.Data;
using Obsavio.Data.Credentials;
using Obsavio.Data.Credentials.Vault;

namespace Obsavio.Utilities.MetaManagers;

internal class CredentialHistoryManager
{
    /// <summary>
    /// Keyed by user, then by credential id; only read here, through TryGetValue.
    /// </summary>
    private readonly ConcurrentDictionary<UserID, ConcurrentDictionary<CredID, DecryptedVaultObject>> credentials;

    public CredentialHistoryManager(
        ConcurrentDictionary<UserID, ConcurrentDictionary<CredID, DecryptedVaultObject>> credentials)
    {
        this.credentials = credentials;
    }

    /// <summary>
    /// Lazy iterator: nothing runs until the result is enumerated, and only Credential items come
    /// out, so other vault objects are dropped from the output. Each credential is changed in place
    /// and then yielded.
    /// </summary>
    public IEnumerable<DecryptedVaultObject> UpdateCredHistory(IEnumerable<DecryptedVaultObject> vaultObjects,
        UserID updater)
    {
        foreach (Credential cred in vaultObjects.OfType<Credential>())
        {
            List<MetaPropertyBase> updatedMetaProps = [.. cred.Meta];

            CredentialHistoryMeta credentialHistoryMeta =
                GetOrCreateHistoryMeta(RemoveDupeHistoryProps(updatedMetaProps));

            // One timestamp for both steps, so a new entry has age zero and survives pruning.
            DateTime currTime = DateTime.Now;
            MaybeAddNewHistory(credentialHistoryMeta, cred, updater, currTime);

            PruneOldHistory(credentialHistoryMeta, currTime);

            // Every history meta is removed and the single kept one is appended last.
            cred.Meta = updatedMetaProps.Where(static meta => meta is not CredentialHistoryMeta)
                .Concat(credentialHistoryMeta).ToList();

            yield return cred;
        }
    }

    /// <summary>
    /// Takes the first meta, and after RemoveDupeHistoryProps there is at most one, or else a new
    /// empty one.
    /// </summary>
    private static CredentialHistoryMeta GetOrCreateHistoryMeta(
        IReadOnlyCollection<CredentialHistoryMeta> credentialHistoryMetas)
    {
        if (credentialHistoryMetas.Any())
        {
            CredentialHistoryMeta? existingCredHistoryMeta = credentialHistoryMetas.FirstOrDefault();
            if (existingCredHistoryMeta != null)
            {
                return existingCredHistoryMeta;
            }
        }

        return new CredentialHistoryMeta();
    }

    private void MaybeAddNewHistory(CredentialHistoryMeta credentialHistoryMeta, Credential newCred, UserID user,
        DateTime currTime)
    {
        // An entry is written only when the updater's own map holds this CredId as a Credential
        // whose username or password differs; it saves the old values. No map for the user or no
        // match for the id adds nothing.
        if (credentials.TryGetValue(user, out ConcurrentDictionary<CredID, DecryptedVaultObject>? userCredentials))
        {
            if (userCredentials.TryGetValue(newCred.CredId, out DecryptedVaultObject? foundCred) &&
                foundCred is Credential oldCred &&
                (oldCred.Username != newCred.Username || oldCred.Password != newCred.Password))
            {
                credentialHistoryMeta.Data.Add(new CredentialHistoryData { ChangedBy = user, ChangedTime = currTime, Username = oldCred.Username, Password = oldCred.Password });
            }
        }
    }

    /// <summary>
    /// Keeps the union of entries younger than 30 days and the 5 newest of any age. Example: 8
    /// entries with 2 from last week keep 5, since those 2 are among the newest; 7 entries all
    /// within 30 days keep all 7.
    /// </summary>
    private static void PruneOldHistory(CredentialHistoryMeta credentialHistoryMeta, DateTime currTime)
    {
        IEnumerable<CredentialHistoryData> newData =
            from data in credentialHistoryMeta.Data
            where currTime - data.ChangedTime < TimeSpan.FromDays(30)
            select data;

        var maxHistoryLength = 5;
        IEnumerable<CredentialHistoryData> minData =
            from data in credentialHistoryMeta.Data
            orderby data.ChangedTime descending
            select data;

        // Recent entries come first in stored order, then the newest ones; DistinctBy keeps the
        // first of any equal ChangedTime.
        IEnumerable<CredentialHistoryData> updatedData = newData.Concat(minData.Take(maxHistoryLength))
            .DistinctBy(static data => data.ChangedTime);

        credentialHistoryMeta.Data = updatedData.ToList();
    }

    private static List<CredentialHistoryMeta> RemoveDupeHistoryProps(IEnumerable<MetaPropertyBase> metas)
    {
        List<CredentialHistoryMeta> historyProps = metas.OfType<CredentialHistoryMeta>().ToList();
        // Several history metas are merged into one, and entries sharing a ChangedTime keep only
        // the first seen.
        if (historyProps.Count > 1)
        {
            historyProps = [new CredentialHistoryMeta([.. historyProps.SelectMany(static credentialHistoryMeta => credentialHistoryMeta.Data).DistinctBy(static data => data.ChangedTime)])];
        }

        return historyProps;
    }

    /// <summary>
    /// Drops every history meta in place; Meta becomes a deferred filter over the former sequence.
    /// </summary>
    internal Credential RemoveMeta(Credential cred)
    {
        cred.Meta = cred.Meta.Where(static meta => meta is not CredentialHistoryMeta);
        return cred;
    }
}
