/*
 * Counts uses of a credential by incrementing a counter in its UsageCountMeta, creating that meta
 * when absent. The first such meta is kept, every other one removed and the kept one appended
 * last, so counts held in extra metas are dropped.
 */
using System.Linq;
using Obsavio.Data.Credentials.Vault;

namespace Obsavio.Utilities.MetaManagers;

internal class UsageCountManager
{
    public Credential IncrementCredUsageCount(Credential cred)
    {
        var updatedMetaProps = cred.Meta.ToList();
        UsageCountMeta usageCountMeta = GetOrCreateUsageCountProp(GetUsageCountProp(updatedMetaProps));
        usageCountMeta.Data.Counter++;

        cred.Meta = updatedMetaProps.Where(static meta => meta is not UsageCountMeta).Concat(usageCountMeta)
            .ToList();

        return cred;
    }

    private static UsageCountMeta GetOrCreateUsageCountProp(UsageCountMeta? usageCountMeta)
    {
        return usageCountMeta ?? new UsageCountMeta();
    }

    private static UsageCountMeta? GetUsageCountProp(System.Collections.Generic.IEnumerable<MetaPropertyBase> metas)
    {
        return metas.OfType<UsageCountMeta>().FirstOrDefault();
    }
}
