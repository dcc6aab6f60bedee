/*
 * Reads and edits the list of users who favorited a vault object, kept in a FavoriteMeta inside
 * its Meta list. Each edit uses the first FavoriteMeta or a new one, removes every FavoriteMeta,
 * and appends that one at the end, so duplicates collapse into it.
 */
using System.Collections.Generic;
using System.Linq;
using Obsavio.Data;
using Obsavio.Data.Credentials.Vault;

namespace Obsavio.Utilities.MetaManagers;

internal class FavoriteManager
{
    public List<UserID> GetFavorite(DecryptedVaultObject cred)
    {
        List<MetaPropertyBase> metaProps = [.. cred.Meta];
        FavoriteMeta? favoriteMeta = GetFavoriteProp(metaProps);

        // Returns an empty list when there is no meta or no list.
        return favoriteMeta?.Data?.FavoritedBy ?? [];
    }

    public Credential AddFavorite(Credential cred, UserID user)
    {
        List<MetaPropertyBase> metaProps = [.. cred.Meta];
        FavoriteMeta favoriteMeta = GetOrCreateFavoriteProp(GetFavoriteProp(metaProps));

        if (favoriteMeta.Data.FavoritedBy != null)
        {
            // No duplicate check: adding the same user twice stores them twice.
            favoriteMeta.Data.FavoritedBy.Add(user);
        }
        else
        {
            favoriteMeta.Data.FavoritedBy = [user];
        }

        cred.Meta = metaProps.Where(static meta => meta is not FavoriteMeta).Concat(favoriteMeta).ToList();
        return cred;
    }

    public Credential RemoveFavorite(Credential cred, UserID user)
    {
        List<MetaPropertyBase> metaProps = [.. cred.Meta];
        FavoriteMeta favoriteMeta = GetOrCreateFavoriteProp(GetFavoriteProp(metaProps));

        // Removes every occurrence of the user; with no meta before, an empty one is still added.
        favoriteMeta.Data.FavoritedBy = favoriteMeta.Data.FavoritedBy != null
            ? favoriteMeta.Data.FavoritedBy.Where(u => u != user).ToList()
            : [];

        cred.Meta = metaProps.Where(static meta => meta is not FavoriteMeta).Concat(favoriteMeta).ToList();
        return cred;
    }

    private static FavoriteMeta GetOrCreateFavoriteProp(FavoriteMeta? favoriteMeta)
    {
        return favoriteMeta ?? new FavoriteMeta();
    }

    private static FavoriteMeta? GetFavoriteProp(IEnumerable<MetaPropertyBase> metas)
    {
        return metas.OfType<FavoriteMeta>().FirstOrDefault();
    }
}
