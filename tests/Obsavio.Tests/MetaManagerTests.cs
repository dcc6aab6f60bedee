/*
 * Tests that the meta managers read and write the meta entries of a credential parsed from the
 * shared vault fixture, and that a meta entry of an unknown type stays in place. Each manager is
 * called on the credential itself, and the test reads the results back through a getter or
 * straight from the Meta list. The history tests give the credential-history manager a map of
 * previously known credentials, keyed by user and then CredId. They then compare incoming
 * credentials against that map. The usage-history test checks that only the newest ten browser
 * uses are kept.
 */
using System.Collections.Concurrent;
using Obsavio.Data;
using Obsavio.Data.Credentials;
using Obsavio.Data.Credentials.Vault;
using Obsavio.Utilities.MetaManagers;
using Xunit;

namespace Obsavio.Tests;

public class MetaManagerTests
{
    [Fact]
    public void ManagersReadAndUpdateTheMetaOfAParsedCredential()
    {
        var cred = VaultJsonTests.ReadCredential();
        var alice = new UserID("u-1");

        // Every call creates a new manager instance, so an update made through one instance must
        // be visible through the next.
        Assert.Equal("work mail", new NoteManager().GetNote(cred));
        new NoteManager().UpdateCredNote(cred, "new note");
        Assert.Equal("new note", new NoteManager().GetNote(cred));

        new FavoriteManager().AddFavorite(cred, alice);
        Assert.Equal(new[] { alice }, new FavoriteManager().GetFavorite(cred));
        new FavoriteManager().RemoveFavorite(cred, alice);
        Assert.Empty(new FavoriteManager().GetFavorite(cred));

        new UsageCountManager().IncrementCredUsageCount(cred);
        // The counter is read straight from the single UsageCountMeta entry, and the fixture's
        // stored count plus this one increment must come to 4.
        Assert.Equal(4, cred.Meta.OfType<UsageCountMeta>().Single().Data.Counter);

        var created = new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc);
        new CreatedTimeManager().UpdateCredCreatedTime(cred, created);
        new UpdatedTimeManager().UpdateCredUpdatedTime(cred, created.AddDays(1));
        // Both times are compared after ToUniversalTime, so a getter that returns local time still
        // passes if it denotes the same instant.
        Assert.Equal(created, new CreatedTimeManager().GetCreatedTime(cred).ToUniversalTime());
        Assert.Equal(created.AddDays(1), new UpdatedTimeManager().GetUpdatedTime(cred).ToUniversalTime());

        Assert.False(new TwoFactorAuthManager().GetTwoFactorAuth(cred));
        new TwoFactorAuthManager().UpdateCredTwoFactorAuth(cred, true);
        Assert.True(new TwoFactorAuthManager().GetTwoFactorAuth(cred));
        // After all these updates, the entry of unrecognised type is still present exactly once,
        // with its original type string.
        Assert.Equal("futureMeta", cred.Meta.Single(m => m is UnknownMeta).Type);
    }

    [Fact]
    public void CredentialHistoryKeepsThePreviousPasswordOnlyWhenItChanged()
    {
        var user = new UserID("u-1");
        var old = VaultJsonTests.ReadCredential();
        // The manager compares incoming credentials against this user's entry for the same CredId.
        var known = new ConcurrentDictionary<UserID, ConcurrentDictionary<CredID, DecryptedVaultObject>>();
        known[user] = new ConcurrentDictionary<CredID, DecryptedVaultObject>();
        known[user][old.CredId] = old;
        var manager = new CredentialHistoryManager(known);

        // A fresh read of the fixture has an unchanged password, so the history meta is present
        // but holds no entries.
        var same = VaultJsonTests.ReadCredential();
        Assert.Empty(manager.UpdateCredHistory(new[] { same }, user).Cast<Credential>().Single().Meta.OfType<CredentialHistoryMeta>().Single().Data);

        var changed = VaultJsonTests.ReadCredential();
        changed.Password = "new password";
        var history = manager.UpdateCredHistory(new[] { changed }, user).Cast<Credential>().Single().Meta.OfType<CredentialHistoryMeta>().Single().Data;
        // The one history entry holds the stored credential's old username and password and the
        // user passed to UpdateCredHistory.
        Assert.Equal(("alice@example.com", "hunter2", user), (history.Single().Username, history.Single().Password, history.Single().ChangedBy));
        // RemoveMeta returns the credential with no history meta at all.
        Assert.Empty(manager.RemoveMeta(changed).Meta.OfType<CredentialHistoryMeta>());
    }

    [Fact]
    public void UsageHistoryRecordsABrowserUseAndDropsOldEntriesBeyondTheLastTen()
    {
        var cred = VaultJsonTests.ReadCredential();
        var manager = new UsageHistoryManager();
        var now = DateTime.UtcNow;
        for (var i = 0; i < 12; i++)
        {
            // Twelve uses dated 60 down to 49 days ago, then one dated now: thirteen in all, of
            // which ten remain and the newest is among them.
            manager.UpdateUsageHistory(cred, UsageFrom(cred, now.AddDays(-60 + i)));
        }
        manager.UpdateUsageHistory(cred, UsageFrom(cred, now));

        var data = cred.Meta.OfType<UsageHistoryMeta>().Single().Data;
        Assert.Equal(10, data.Count);
        Assert.Contains(data, d => d.Timestamp == now);
    }

    /// <summary>
    /// The last two constructor arguments are left null.
    /// </summary>
    private static UsageHistoryFromBrowser UsageFrom(Credential cred, DateTime at) =>
        new(cred.CredId, new UserID("u-1"), at, null, null);
}
