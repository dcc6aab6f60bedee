/*
 * Adds a browser usage entry to a vault object's history and trims that history.
 * UpdateUsageHistory first merges any duplicate history metas into one, then takes that meta or a
 * new one, appends the entry and prunes it. It then rebuilds Meta as the non-history entries in
 * their original order, followed by the single history meta. The passed object is changed in place
 * and also returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsavio.Data.Credentials;
using Obsavio.Data.Credentials.Vault;

namespace Obsavio.Utilities.MetaManagers
{
    class UsageHistoryManager
    {
        public DecryptedVaultObject UpdateUsageHistory(DecryptedVaultObject vaultObject, UsageHistoryFromBrowser usageHistoryFromBrowser)
        {
            List<MetaPropertyBase> originalMeta = vaultObject.Meta.ToList();
            // When exactly one history meta exists, that same instance is reused and modified in
            // place.
            UsageHistoryMeta usageHistoryMeta = GetOrCreateHistoryProp(RemoveDupeUsageHistoryMetas(originalMeta));
            
            usageHistoryMeta.Data.Add(new UsageHistoryData(usageHistoryFromBrowser));
            
            PruneOldHistory(usageHistoryMeta, usageHistoryFromBrowser.Timestamp);
            
            vaultObject.Meta = originalMeta.Where(meta => !(meta is UsageHistoryMeta)).Concat(usageHistoryMeta).ToList();
            return vaultObject;
        }
        
        static UsageHistoryMeta GetOrCreateHistoryProp(IReadOnlyCollection<UsageHistoryMeta> usageHistoryMetas)
        {
            if (usageHistoryMetas.Any())
            {
                UsageHistoryMeta firstOrDefault = usageHistoryMetas.FirstOrDefault();
                if (firstOrDefault != null)
                    return firstOrDefault;
            }
            return new UsageHistoryMeta();
        }

        private static void PruneOldHistory(UsageHistoryMeta usageHistoryMeta, DateTime timestamp)
        {
            // Only keep data for the last month
            var withinMonth = usageHistoryMeta.Data.Where(data => timestamp - data.Timestamp < TimeSpan.FromDays(30));

            // Keep the last 10
            var last10 = usageHistoryMeta.Data.OrderByDescending(data => data.Timestamp).Take(10);

            // Takes the union of recent and newest entries, deduplicated by timestamp. Example:
            // fifteen entries between 40 and 50 days old plus the new one keep the new entry and
            // the nine newest old ones, ten in all. Entries that share a timestamp collapse to
            // one.
            var pruned = withinMonth.Concat(last10).DistinctBy(data => data.Timestamp);
            // Both queries are lazy over the old Data list; ToList runs them before Data is
            // replaced.
            usageHistoryMeta.Data = pruned.ToList();

        }

        static List<UsageHistoryMeta> RemoveDupeUsageHistoryMetas(IEnumerable<MetaPropertyBase> metas)
        {
            var usageHistoryMetas = metas.OfType<UsageHistoryMeta>().ToList();
            // Merged entries are deduplicated by timestamp, keeping the first one seen in list
            // order.
            if (usageHistoryMetas.Count > 1)
            {
                //Collapse all into a single meta container
                usageHistoryMetas = new List<UsageHistoryMeta>()
                {
                    new UsageHistoryMeta(
                        usageHistoryMetas
                            .SelectMany(meta => meta.Data)
                        .DistinctBy(data => data.Timestamp)
                        .ToList())
                };
            }
            
            return usageHistoryMetas;
        }
    }
}
