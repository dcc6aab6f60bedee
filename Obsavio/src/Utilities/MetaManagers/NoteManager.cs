/*
 * Gets and sets a free-text note held in a NoteMeta in an object's Meta list; setting keeps the
 * first NoteMeta or a new one, drops all others, and appends it last.
 */
using System.Linq;
using Obsavio.Data.Credentials.Vault;

namespace Obsavio.Utilities.MetaManagers;

internal class NoteManager
{
    public string GetNote(DecryptedVaultObject cred)
    {
        // Empty string when there is no note meta or note.
        return GetNoteProp([.. cred.Meta])?.Data?.Note ?? string.Empty;
    }

    public DecryptedVaultObject UpdateCredNote(DecryptedVaultObject cred, string note)
    {
        var updatedMetaProps = cred.Meta.ToList();
        NoteMeta noteMeta = GetOrCreateNoteProp(GetNoteProp(updatedMetaProps));
        noteMeta.Data.Note = note;

        cred.Meta = updatedMetaProps.Where(static meta => meta is not NoteMeta).Concat(noteMeta).ToList();
        return cred;
    }

    private static NoteMeta GetOrCreateNoteProp(NoteMeta? noteMeta)
    {
        return noteMeta ?? new NoteMeta();
    }

    private static NoteMeta? GetNoteProp(System.Collections.Generic.IEnumerable<MetaPropertyBase> metas)
    {
        return metas.OfType<NoteMeta>().FirstOrDefault();
    }
}
