/*
 * Runs the CredProv and TrayApp WCF clients against WcfHostStub in the same process. Each test
 * gets a new host from the field initializer and disposes it in Dispose, and the collection keeps
 * these tests from running in parallel. The tests poll host counters with Until, take pushed
 * updates from InRangeCallback's blocking queue, and drop connections to check that the clients
 * load again. The last test checks WcfDefs' callback wrappers.
 */
using Obsavio.Data;
using Obsavio.Grpc;
using Obsavio.Stubs;
using Obsavio.WCF;
using Xunit;

namespace Obsavio.Tests;

/// <summary>The WCF clients against the host stand-in (one at a time: the hosts' pipe names are fixed).</summary>
[Collection("WCF hosts")]
public class WcfClientTests : IDisposable
{
    /// <summary>
    /// Wait bounds every awaited task, every TryTake and every polling loop here.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);
    private readonly WcfHostStub host = WcfHostStub.Start();

    public void Dispose() => host.Dispose();

    internal sealed class InRangeCallback : ICredProvServiceCallback
    {
        /// <summary>
        /// The blocking collection lets the test wait, with a timeout, for an update the host
        /// pushes on another thread.
        /// </summary>
        public readonly System.Collections.Concurrent.BlockingCollection<List<CredProvData>> Updates = new();
        /// <summary>
        /// ToList copies the sequence as it arrives.
        /// </summary>
        public void UpdateInRange(IEnumerable<CredProvData> inRangeData) => Updates.Add(inRangeData.ToList());
    }

    /// <summary>
    /// Polls every 20 ms and fails the test once Wait has passed.
    /// </summary>
    internal static async Task Until(Func<bool> condition)
    {
        var deadline = DateTime.UtcNow + Wait;
        while (!condition())
        {
            Assert.True(DateTime.UtcNow < deadline, "condition not met in time");
            await Task.Delay(20);
        }
    }

    [Fact]
    public async Task CredProvClientGetsInRangeDataAndPushesAndReloadsAfterADrop()
    {
        host.SetUser("CORP\\alice", "secret", false);
        var callback = new InRangeCallback();
        var client = new CredProvWcfClient { Context = callback };

        var service = await client.MakeIpcService().WaitAsync(Wait);
        var alice = (await service.GetInRangeData()).Single();
        Assert.Equal(("CORP\\alice", "secret", false), (alice.Username, alice.Password, alice.InRange));

        service.OpenServiceCallbacks();
        // The user is changed only after the host has registered the callback session; changing it
        // earlier could push before anyone is listening.
        await Until(() => host.CallbackSessions == 1);
        host.SetUser("CORP\\alice", "secret", true);
        Assert.True(callback.Updates.TryTake(out var pushed, Wait));
        Assert.True(pushed.Single().InRange);

        host.DropConnections();
        // MakeIpcService is polled until it returns a completed task whose service is a new
        // instance rather than the one obtained before the drop.
        await Until(() => client.MakeIpcService() is { IsCompletedSuccessfully: true } load && !ReferenceEquals(load.Result, service));
        var reloaded = await client.MakeIpcService();
        Assert.True((await reloaded.GetInRangeData()).Single().InRange);
        reloaded.NotifyOfUnlock(true);
        // The unlock notification reaches the host, which records its value.
        Assert.Equal(new[] { true }, host.Unlocks);
    }

    [Fact]
    public async Task CredProvClientWaitsUntilTheHostIsUp()
    {
        // With the host disposed no pipe is listening, so the load must still be pending after 1.5
        // s and complete only once a new host starts.
        host.Dispose();
        var client = new CredProvWcfClient { Context = new InRangeCallback() };
        var pending = client.MakeIpcService();
        await Task.Delay(1500);
        Assert.False(pending.IsCompleted);

        using var late = WcfHostStub.Start();
        late.SetUser("CORP\\bob", "pw", true);
        var service = await pending.WaitAsync(Wait);
        Assert.Equal("CORP\\bob", (await service.GetInRangeData()).Single().Username);
    }

    [Fact]
    public async Task TrayAppClientOpensAndNamesTheWindowsUserOnEveryLoad()
    {
        var client = new TrayAppWcfClient { Context = new TrayAppCallback() };
        await client.MakeIpcService().WaitAsync(Wait);
        // The open call and the Windows user name arrive after the load completes, so they are
        // polled for.
        await Until(() => host.Opens == 1 && host.WindowsUsers.Count == 1);
        Assert.Equal(WindowsUserName.GetCurrent().ToString(), host.WindowsUsers.Single());

        host.DropConnections();
        // The drop makes the client load again, and that load repeats both calls, so both counts
        // reach 2.
        await Until(() => host.Opens == 2 && host.WindowsUsers.Count == 2);
    }

    [Fact]
    public async Task SafeCallbacksSwallowOnlyPipeErrorsAndEndAHungCallAtItsTimeout()
    {
        // The task never completes, so after the 100 ms timeout the default -1 is returned.
        var hung = WcfDefs.SafeCallbackWithTimeout(() => new TaskCompletionSource<int>().Task, -1, TimeSpan.FromMilliseconds(100));
        Assert.Equal(-1, await hung.WaitAsync(Wait));
        Assert.Equal(-1, WcfDefs.SafeCallback<int>(() => throw new System.ServiceModel.CommunicationObjectFaultedException(), -1));
        // A faulted-channel exception yields the default, but an IOException propagates.
        Assert.Throws<IOException>(() => WcfDefs.SafeCallback<int>(() => throw new IOException(), -1));
    }

    /// <summary>
    /// Does nothing and returns fixed values; the client only needs some context to be set.
    /// </summary>
    internal sealed class TrayAppCallback : ITrayAppCallback
    {
        public void OpenObsavioUpdater(string version, IEnumerable<string> patchNotes) { }
        public void OpenFirmwareUpdateScreen() { }
        public void LockWorkstation() { }
        public double GetIdleTime() => 0;
        public bool StartServices() => true;
        public bool RestartBrowserAuthService() => true;
        public void OpenToPage(string arg) { }
        public KeyboardEmulationResponse KeyboardType(int pid, string content, string key, bool triggerFocus) => default;
        public void ReleaseBrowserFocus() { }
        public string GetFFPath() => "";
        public (bool valid, string path) Authenticode(string path) => (false, path);
        public int? GetTitleProcessId(string processName) => null;
    }
}
