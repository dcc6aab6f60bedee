/*
 * Reads and sets a two-factor flag stored in a TwoFactorAuthMeta of a credential's Meta list.
 * Setting reuses the first such meta or creates one, replaces every TwoFactorAuthMeta with it, and
 * puts it last in the list.
 */
using System.Linq;
using Obsavio.Data.Credentials.Vault;

namespace Obsavio.Utilities.MetaManagers;

internal class TwoFactorAuthManager
{
    public bool GetTwoFactorAuth(DecryptedVaultObject cred)
    {
        // False when no meta or data is present.
        return GetTwoFactorAuthProp([.. cred.Meta])?.Data?.Enabled ?? false;
    }

    public Credential UpdateCredTwoFactorAuth(Credential cred, bool enabled)
    {
        var updatedMetaProps = cred.Meta.ToList();
        TwoFactorAuthMeta twoFactorAuthMeta = GetOrCreateTwoFactorAuthProp(GetTwoFactorAuthProp(updatedMetaProps));
        twoFactorAuthMeta.Data.Enabled = enabled;

        cred.Meta = updatedMetaProps.Where(static meta => meta is not TwoFactorAuthMeta).Concat(twoFactorAuthMeta)
            .ToList();

        return cred;
    }

    private static TwoFactorAuthMeta GetOrCreateTwoFactorAuthProp(TwoFactorAuthMeta? twoFactorAuthMeta)
    {
        return twoFactorAuthMeta ?? new TwoFactorAuthMeta();
    }

    private static TwoFactorAuthMeta? GetTwoFactorAuthProp(
        System.Collections.Generic.IEnumerable<MetaPropertyBase> metas)
    {
        return metas.OfType<TwoFactorAuthMeta>().FirstOrDefault();
    }
}
