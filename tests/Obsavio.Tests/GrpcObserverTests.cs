/*
 * Tests the gRPC observers against a single ObsavioServiceStub. The stub is started once through
 * an xUnit collection fixture and shared by every test in the class. A typical test attaches
 * handlers, calls Startup, waits until the service reports a subscriber on the stream, publishes
 * messages, and awaits each event through a TaskCompletionSource with a 10-second limit before
 * calling Shutdown. Other tests cover the tray app's question observers and their fallback
 * answers, resubscription after a service restart (which replaces the fixture's service for the
 * tests that follow), and the caching done by UserDataCache.
 */
using Obsavio.Bluetooth;
using Obsavio.Data;
using Obsavio.Data.Credentials.Vault;
using Obsavio.Grpc;
using Obsavio.Security.CryptoProviders;
using Obsavio.Stubs;
using Obsavio.WCF;
using Obsavio.WCF.IPC;
using Xunit;

namespace Obsavio.Tests;

/// <summary>The service stand-in, started once for the observer tests (they share its pipe).</summary>
public sealed class ObsavioServiceFixture : IAsyncLifetime
{
    /// <summary>
    /// The property is settable because the restart test puts a new service here. Tests that run
    /// later then pick up the running service instead of the disposed one.
    /// </summary>
    public ObsavioServiceStub Service { get; set; }
    /// <summary>
    /// The service starts before the first test in the collection and is disposed after the last
    /// one.
    /// </summary>
    public async Task InitializeAsync() => Service = await ObsavioServiceStub.StartAsync();
    public async Task DisposeAsync() => await Service.DisposeAsync();
}

/// <summary>
/// This name ties the fixture to the Collection attribute below. Tests in one xUnit collection run
/// one at a time, which they must, since they share one service.
/// </summary>
[CollectionDefinition("Obsavio service")]
public class ObsavioServiceCollection : ICollectionFixture<ObsavioServiceFixture> { }

[Collection("Obsavio service")]
public class GrpcObserverTests(ObsavioServiceFixture fixture)
{
    /// <summary>
    /// The service is read once per test instance, because xUnit constructs the class anew for
    /// every test.
    /// </summary>
    private readonly ObsavioServiceStub service = fixture.Service;
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

    /// <summary>Starts the observer, lets the stand-in send once it has subscribed, and returns the first event.</summary>
    private static async Task<T> Observe<TObserver, TClient, T>(TObserver observer, Action<TObserver, Action<T>> hook, Func<Task> whenSubscribed, Func<Task> send)
        where TObserver : GrpcObserver<TClient>
    {
        var received = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        hook(observer, value => received.TrySetResult(value));
        observer.Startup();
        try
        {
            // Sending only after the subscription is seen makes sure the observer's stream exists
            // when the message is published.
            await whenSubscribed().WaitAsync(Wait);
            await send();
            return await received.Task.WaitAsync(Wait);
        }
        finally { observer.Shutdown(); }
    }

    /// <summary>
    /// Every key is the same apart from its name, so the name tells which published message
    /// produced a given event.
    /// </summary>
    private static ObsavioInfo2 Key(string name) => new ObsavioInfo(new KeyUID(0x0102), new KeySerialNumber("aa:bb:cc:dd:01:02"), name, 90, 3,
        new AesKeyContainer(new byte[32], false), new KeyOwner("u-1", "alice@example.com", "Alice"), new(), TimeSpan.Zero, false).FromObsavioInfo();

    [Fact]
    public async Task ApiObserverRaisesVaultChangesWithTheParsedCredential()
    {
        var change = new ChangedVaultObjectsMessage();
        change.VaultObjects.Add(new ChangedVaultObjectsMessage.Types.VaultObjectData
        {
            ChangeType = 1, CredId = "0f8fad5b-d9cb-469f-a165-70867728950e", UserId = "u-1",
            VaultObject = Newtonsoft.Json.JsonConvert.SerializeObject(VaultJsonTests.ReadCredential(), new Newtonsoft.Json.JsonSerializerSettings())
        });

        // The observer, client and event types are all given explicitly, because none of them can
        // be inferred from the arguments.
        var args = await Observe<ApiObserver, Api.ApiClient, VaultObjectsChangedEventArgs>(new ApiObserver(),
            (o, done) => o.OnVaultObjectsChanged += (_, e) => done(e), service.VaultChanges.WhenSubscribed,
            () => { service.VaultChanges.Publish(change); return Task.CompletedTask; });

        var changed = args.ChangedVaultObjects.Single();
        Assert.Equal(((VaultObjectChangeType)1, "u-1"), (changed.ChangeType, changed.UserId.ToString()));
        Assert.Equal("hunter2", ((Credential)changed.VaultObject).Password);
    }

    [Fact]
    public async Task PreferencesObserverRaisesEachKeyUpdate()
    {
        var observer = new PreferencesObserver();
        // There is one completion source per event kind, because all three kinds arrive on the
        // same KeyUpdates stream.
        var renamed = new TaskCompletionSource<ObsavioChangedEventArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
        var removed = new TaskCompletionSource<ObsavioChangedEventArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
        var unlock = new TaskCompletionSource<DeviceUnlockChangedEventArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
        observer.OnKeyInfoChanged += (_, e) => renamed.TrySetResult(e);
        observer.OnKeyRemoved += (_, e) => removed.TrySetResult(e);
        observer.OnDeviceUnlockChanged += (_, e) => unlock.TrySetResult(e);
        observer.Startup();
        // Publishing starts only after the subscription is seen.
        await service.KeyUpdates.WhenSubscribed().WaitAsync(Wait);

        service.KeyUpdates.Publish(new UpdateKeyResponseMessage { KeyInfoChanged = new() { Key = Key("Old"), NewName = "New" } });
        service.KeyUpdates.Publish(new UpdateKeyResponseMessage { KeyRemoved = new() { Key = Key("Gone") } });
        service.KeyUpdates.Publish(new UpdateKeyResponseMessage { DeviceUnlockChanged = new() { Key = Key("Desk"), Enabled = true } });

        var info = await renamed.Task.WaitAsync(Wait);
        // The rename message sets no frozen flag, so Frozen in the event is null rather than
        // false.
        Assert.Equal(("Old", "New", (bool?)null), (info.Key.Name, info.NewName, info.Frozen));
        Assert.Equal("Gone", (await removed.Task.WaitAsync(Wait)).Key.Name);
        Assert.True((await unlock.Task.WaitAsync(Wait)).Enabled);
        observer.Shutdown();
        // The test waits until the stream has no subscribers, so that tests which count
        // subscriptions later start from a clean state.
        await WcfClientTests.Until(() => service.KeyUpdates.Subscribers == 0);
    }

    [Fact]
    public async Task BluetoothObserversRaiseInRangePairingAndOtaEvents()
    {
        var inRange = new BluetoothInRangeObserver();
        var found = new TaskCompletionSource<ObsavioStatusChangeArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
        var lost = new TaskCompletionSource<ObsavioStatusChangeArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
        inRange.OnObsavioFound += (_, e) => found.TrySetResult(e);
        inRange.OnObsavioOutOfRange += (_, e) => lost.TrySetResult(e);

        var pairing = new BluetoothPairingProgressObserver();
        var failures = new List<BluetoothPairingAbortedArgs>();
        var allFailed = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        var keyName = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
        var progress = new TaskCompletionSource<BluetoothProgressEventArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
        var status = new TaskCompletionSource<BluetoothDeviceStatusEventArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
        var completed = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        // Failures are collected under a lock, because events can arrive on other threads. The
        // source completes only when the third failure arrives.
        pairing.OnPairingFailed += (_, e) => { lock (failures) { failures.Add(e); if (failures.Count == 3) allFailed.TrySetResult(); } };
        pairing.OnPairingKeyNameFound += (_, e) => keyName.TrySetResult(e.KeyName);
        pairing.OnPairingProgressUpdate += (_, e) => progress.TrySetResult(e);
        pairing.OnBluetoothDeviceStatusChanged += (_, e) => status.TrySetResult(e);
        pairing.OnPairingCompleted += (_, _) => completed.TrySetResult();

        var devices = new BluetoothPairingDeviceObserver();
        var discovered = new TaskCompletionSource<PairingDeviceDiscoveredEventArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
        devices.OnPairingDeviceDiscovered += (_, e) => discovered.TrySetResult(e);

        var ota = new BluetoothOtaObserver();
        var otaProgress = new TaskCompletionSource<BluetoothProgressEventArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
        var otaDone = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        var otaFailed = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        ota.OnOtaProgressUpdate += (_, e) => otaProgress.TrySetResult(e);
        ota.OnOtaCompleted += (_, _) => otaDone.TrySetResult();
        ota.OnOtaFailed += (_, _) => otaFailed.TrySetResult();

        // All four observers start first. Publishing then waits until each of their four streams
        // has a subscriber.
        foreach (var observer in new BluetoothObserver[] { inRange, pairing, devices, ota }) { observer.Startup(); }
        await Task.WhenAll(service.InRangeUpdates.WhenSubscribed(), service.PairingProgress.WhenSubscribed(),
            service.PairingDevices.WhenSubscribed(), service.OtaUpdates.WhenSubscribed()).WaitAsync(Wait);

        service.InRangeUpdates.Publish(new InRangeUpdateMessage { ObsavioFound = new() { Key = Key("Near"), StronglyInRange = true } });
        service.InRangeUpdates.Publish(new InRangeUpdateMessage { ObsavioOutOfRange = new() { Key = Key("Far"), WeaklyInRange = true } });
        service.PairingProgress.Publish(new PairingUpdateMessage { BluetoothDeviceStatusChanged = new() { NewStatus = 2, SupportsNative = true } });
        service.PairingProgress.Publish(new PairingUpdateMessage { PairingKeyNameFound = new() { KeyName = "My key" } });
        service.PairingProgress.Publish(new PairingUpdateMessage { PairingProgressUpdate = new() { ProgressPercentage = 50, CurrentState = 3 } });
        service.PairingProgress.Publish(new PairingUpdateMessage { PairingCompleted = new() });
        // Each abort reason fills a different detail field, which decides the AbortInfo type of
        // the failure event.
        foreach (var reason in new[] {
            new PairingAbortReasonMessage { AbortReason = 1, PrematureDisconnect = new() { StateWhenAborted = 2 } },
            new PairingAbortReasonMessage { AbortReason = 2, CouldntPostRsaKey = new() { StateWhenAborted = 1 } },
            new PairingAbortReasonMessage { AbortReason = 3, CouldntFetchUserData = new() { FetchResult = 4 } } })
        {
            service.PairingProgress.Publish(new PairingUpdateMessage { PairingFailed = new() { Reason = reason } });
        }
        // The uid is two bytes, as the uid conversion requires. The address is six zero bytes.
        service.PairingDevices.Publish(new PairingDeviceUpdateMessage { Device = new ScannedDevice2 { Rssi = -40, Address = Google.Protobuf.ByteString.CopyFrom(new byte[6]), Uid = Google.Protobuf.ByteString.CopyFrom(1, 2) } });
        service.OtaUpdates.Publish(new OtaUpdateResponseMessage { OtaProgressUpdate = new() { Progress = 0.25, EstimatedTime = 60 } });
        service.OtaUpdates.Publish(new OtaUpdateResponseMessage { OtaCompleted = new() });
        service.OtaUpdates.Publish(new OtaUpdateResponseMessage { OtaFailed = new() });

        // Result is read only after the awaited WaitAsync has completed, so it never blocks.
        Assert.Equal(("Near", true), ((await found.Task.WaitAsync(Wait)).Key.Name, found.Task.Result.StronglyInRange));
        Assert.Equal(("Far", true), ((await lost.Task.WaitAsync(Wait)).Key.Name, lost.Task.Result.WeaklyInRange));
        Assert.Equal(((BluetoothDeviceStatus)2, true), ((await status.Task.WaitAsync(Wait)).NewStatus, status.Task.Result.SupportsNative));
        Assert.Equal("My key", await keyName.Task.WaitAsync(Wait));
        Assert.Equal((50d, (PairingState)3), ((await progress.Task.WaitAsync(Wait)).ProgressPercentage, progress.Task.Result.CurrentState));
        await completed.Task.WaitAsync(Wait);
        await allFailed.Task.WaitAsync(Wait);
        // The failure types are expected in publish order, so events from one stream are raised in
        // the order they were sent.
        Assert.Equal(new[] { typeof(PrematureDisconnectInfo), typeof(CouldntPostRsaKeyInfo), typeof(CouldntFetchUserDataInfo) }, failures.Select(f => f.AbortInfo.GetType()));
        Assert.Equal(-40, (await discovered.Task.WaitAsync(Wait)).PairingDevice.RSSI);
        // The progress and estimated-time values arrive unscaled: 0.25 stays 0.25, and 60 becomes
        // 60.0.
        Assert.Equal((0.25, 60d), ((await otaProgress.Task.WaitAsync(Wait)).ProgressPercentage, otaProgress.Task.Result.EstimatedTotalTime));
        await Task.WhenAll(otaDone.Task, otaFailed.Task).WaitAsync(Wait);
        foreach (var observer in new BluetoothObserver[] { inRange, pairing, devices, ota }) { observer.Shutdown(); }
    }

    [Fact]
    public async Task CredentialProviderObserverGetsTheInRangeSnapshotAndItsChanges()
    {
        // The user is out of range before the observer subscribes, so the first update it gets is
        // a snapshot with this user out of range.
        service.SetInRange("CORP\\alice", "pw", false);
        var observer = new CredentialProviderObserver();
        var updates = new List<List<CredProvData>>();
        var second = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        // Each update's data is copied into a list of its own. The source completes at the second
        // update, which follows the change to in range.
        observer.UpdateInRange += (_, e) => { lock (updates) { updates.Add(e.InRangeData.ToList()); if (updates.Count == 2) second.TrySetResult(); } };
        observer.Startup();
        await service.InRangeData.WhenSubscribed().WaitAsync(Wait);
        service.SetInRange("CORP\\alice", "pw", true);
        await second.Task.WaitAsync(Wait);
        observer.Shutdown();

        // IsCompleted is true after Shutdown.
        Assert.True(observer.IsCompleted);
        Assert.False(updates[0].Single(d => d.Username == "CORP\\alice").InRange);
        var alice = updates[1].Single(d => d.Username == "CORP\\alice");
        Assert.Equal(("pw", true), (alice.Password, alice.InRange));
    }

    [Fact]
    public async Task TrayAppObserverRaisesTheEventOfEachUpdate()
    {
        var observer = new TrayAppObserver();
        var seen = new List<string>();
        var all = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        // Saw records events in arrival order. It completes the source when the fifth event
        // arrives, one for each published message.
        void Saw(string what) { lock (seen) { seen.Add(what); if (seen.Count == 5) all.TrySetResult(); } }
        observer.OnOpenObsavioUpdater += (_, e) => Saw($"updater {e.Version} {string.Join(",", e.PatchNotes)}");
        observer.OnOpenFirmwareUpdateScreen += (_, _) => Saw("firmware");
        observer.OnLockWorkstation += (_, _) => Saw("lock");
        observer.OnOpenPage += (_, e) => Saw($"page {e.Page}");
        observer.OnReleaseBrowserFocus += (_, _) => Saw("focus");
        observer.Startup();
        await service.TrayAppUpdates.WhenSubscribed().WaitAsync(Wait);

        service.TrayAppUpdates.Publish(new TrayAppUpdateMessage { OpenObsavioUpdater = new() { Version = "2.0", PatchNotes = { "a", "b" } } });
        service.TrayAppUpdates.Publish(new TrayAppUpdateMessage { OpenToFirmwareUpdate = new() });
        service.TrayAppUpdates.Publish(new TrayAppUpdateMessage { LockWorkstation = new() });
        service.TrayAppUpdates.Publish(new TrayAppUpdateMessage { OpenToPage = new() { Page = "settings" } });
        service.TrayAppUpdates.Publish(new TrayAppUpdateMessage { ReleaseBrowserFocus = new() });
        await all.Task.WaitAsync(Wait);
        observer.Shutdown();

        // Events must be raised in the same order as the messages were published.
        Assert.Equal(new[] { "updater 2.0 a,b", "firmware", "lock", "page settings", "focus" }, seen);
    }

    [Fact]
    public async Task TrayAppQuestionsAreAnsweredByTheHandlerOrItsFallback()
    {
        var idle = new TrayAppIdleTimeObserver();
        var start = new TrayAppStartServicesObserver();
        var keyboard = new TrayAppKeyboardTypeObserver();
        var ffPath = new TrayAppFFPathObserver();
        var origins = new TrayAppFFOriginIdsObserver();
        var authenticode = new TrayAppAuthenticodeObserver();
        var title = new TrayAppTitleProcessIdObserver();
        var observers = new GrpcObserver<TrayApp.TrayAppClient>[] { idle, start, keyboard, ffPath, origins, authenticode, title };
        // All seven observers are started before any handler is attached.
        foreach (var observer in observers) { observer.Startup(); }

        // No handlers yet: each answers with its fallback.
        Assert.Equal(0, (await service.IdleTime.Ask(new())).IdleTime);
        Assert.False((await service.StartServices.Ask(new() { Attempt = 1 })).Success);
        Assert.Equal(-1, (await service.KeyboardType.Ask(new() { Pid = 1 })).Response);
        Assert.Equal("", (await service.FFPath.Ask(new())).Path);
        Assert.Empty((await service.FFOriginIds.Ask(new())).Ids);
        Assert.Equal((false, ""), ((await service.Authenticode.Ask(new() { Path = "x" })).Signed, service.Authenticode.Answers.Last().Subject));
        Assert.False((await service.TitleProcessId.Ask(new() { ProcessName = "p" })).HasId);

        // These handlers are attached after Startup and take effect without a restart.
        idle.OnGetIdleTimeRequested += () => 12.5;
        // Attempt 1 is answered by OnStartServices (true) and attempt 2 by OnRestartServices
        // (false), as the two Asks below show.
        start.OnStartServices += () => true;
        start.OnRestartServices += () => false;
        // The handler returns 2 only for pid 7 with content "hi" and focus set, which are the
        // exact values sent below. Any other request gets 0.
        keyboard.OnKeyboardTypeRequested += (pid, content, key, focus) => pid == 7 && content == "hi" && focus ? (KeyboardEmulationResponse)2 : (KeyboardEmulationResponse)0;
        ffPath.OnGetFFPath += () => "/opt/firefox";
        origins.OnGetFFOriginIds += () => new[] { "a", "b" };
        authenticode.OnAuthenticode += path => (path == "app.exe", "CN=Obsavio");
        // A null id from the handler is sent as HasId false, which the Ask for "other" checks.
        title.OnTitleProcessId += name => name == "notepad" ? 42 : null;

        Assert.Equal(12.5, (await service.IdleTime.Ask(new())).IdleTime);
        Assert.True((await service.StartServices.Ask(new() { Attempt = 1 })).Success);
        Assert.False((await service.StartServices.Ask(new() { Attempt = 2 })).Success);
        Assert.Equal(2, (await service.KeyboardType.Ask(new() { Pid = 7, Content = "hi", TriggerFocus = true })).Response);
        Assert.Equal("/opt/firefox", (await service.FFPath.Ask(new())).Path);
        Assert.Equal(new[] { "a", "b" }, (await service.FFOriginIds.Ask(new())).Ids);
        var signed = await service.Authenticode.Ask(new() { Path = "app.exe" });
        Assert.Equal((true, "CN=Obsavio"), (signed.Signed, signed.Subject));
        Assert.Equal(42, (await service.TitleProcessId.Ask(new() { ProcessName = "notepad" })).Id);
        Assert.False((await service.TitleProcessId.Ask(new() { ProcessName = "other" })).HasId);

        foreach (var observer in observers) { observer.Shutdown(); }
    }

    [Fact]
    public async Task RestartingObserverDoesNotResubscribeAfterShutdown()
    {
        // SubscriptionCount keeps counting subscriptions that have already ended, so it can show a
        // resubscribe that Subscribers would miss.
        var before = service.KeyUpdates.SubscriptionCount;
        var observer = new PreferencesObserver();
        observer.Startup();
        await service.KeyUpdates.WhenSubscribed().WaitAsync(Wait);
        observer.Shutdown();
        await WcfClientTests.Until(() => service.KeyUpdates.Subscribers == 0);
        // The pause gives the observer time to resubscribe if it were going to. The count must
        // still be exactly one subscription higher than before.
        await Task.Delay(500);

        Assert.Equal(before + 1, service.KeyUpdates.SubscriptionCount);
    }

    [Fact]
    public async Task RestartingObserverWhoseStreamCarriedNothingResubscribesWhenTheServiceComesBack()
    {
        var observer = new PreferencesObserver();
        var removed = new TaskCompletionSource<ObsavioChangedEventArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
        observer.OnKeyRemoved += (_, e) => removed.TrySetResult(e);
        observer.Startup();
        // The tray app's question observers come back too.
        var questions = new GrpcObserver<TrayApp.TrayAppClient>[] { new TrayAppIdleTimeObserver(), new TrayAppStartServicesObserver(), new TrayAppAuthenticodeObserver(), new TrayAppTitleProcessIdObserver() };
        foreach (var question in questions) { question.Startup(); }
        await Task.WhenAll(service.KeyUpdates.WhenSubscribed(), service.IdleTime.Stream.WhenSubscribed(), service.StartServices.Stream.WhenSubscribed(),
            service.Authenticode.Stream.WhenSubscribed(), service.TitleProcessId.Stream.WhenSubscribed()).WaitAsync(Wait);

        // Disposing the shared service drops every stream. The new service goes into the fixture,
        // and the service field still refers to the old one, which is why the rest of the test
        // uses restarted.
        await service.DisposeAsync();
        var restarted = fixture.Service = await ObsavioServiceStub.StartAsync();
        await restarted.KeyUpdates.WhenSubscribed().WaitAsync(Wait);
        // The message is published only once the preferences observer has resubscribed to the new
        // service.
        restarted.KeyUpdates.Publish(new UpdateKeyResponseMessage { KeyRemoved = new() { Key = Key("Gone") } });

        Assert.Equal("Gone", (await removed.Task.WaitAsync(Wait)).Key.Name);
        // With no handlers attached, each reconnected question observer gives its fallback answer.
        Assert.Equal(0, (await restarted.IdleTime.Ask(new())).IdleTime);
        Assert.False((await restarted.StartServices.Ask(new() { Attempt = 1 })).Success);
        Assert.False((await restarted.Authenticode.Ask(new() { Path = "x" })).Signed);
        Assert.False((await restarted.TitleProcessId.Ask(new() { ProcessName = "p" })).HasId);
        observer.Shutdown();
        foreach (var question in questions) { question.Shutdown(); }
        // The test waits until no observer is subscribed to the restarted service, so the tests
        // that follow start clean.
        await WcfClientTests.Until(() => restarted.KeyUpdates.Subscribers + restarted.IdleTime.Stream.Subscribers + restarted.StartServices.Stream.Subscribers
            + restarted.Authenticode.Stream.Subscribers + restarted.TitleProcessId.Stream.Subscribers == 0);
    }

    [Fact]
    public async Task UserDataCacheAsksTheServiceOnceThenAnswersFromItsCache()
    {
        service.AddUser("u-7", "bob@example.com", "Bob");
        var cache = new UserDataCache();

        // The first lookups go to the service. The call count is taken after them, so any later
        // call would show up as a difference.
        var owner = await cache.GetUserId((VaultEmail)"bob@example.com");
        Assert.Equal("u-7", owner.UserId.ToString());
        Assert.Equal("Bob", await cache.GetVaultUserName((VaultEmail)"bob@example.com"));
        var calls = service.CallCount("GetUserId") + service.CallCount("GetVaultUserNameAlt");
        // Asking for the same name again is answered from the cache, and the service sees no new
        // call.
        Assert.Equal("Bob", await cache.GetVaultUserName((VaultEmail)"bob@example.com"));
        Assert.Equal(calls, service.CallCount("GetUserId") + service.CallCount("GetVaultUserNameAlt"));

        var emailCalls = service.CallCount("GetVaultEmail");
        // The email for this user id is already known from the earlier lookups, so it comes from
        // the cache without a GetVaultEmail call.
        Assert.Equal("bob@example.com", (await cache.GetVaultEmail(new UserID("u-7"))).Data.ToString());
        Assert.Equal(emailCalls, service.CallCount("GetVaultEmail"));
    }

    [Fact]
    public async Task VaultEmailWithAnErrorStatusIsNotCached()
    {
        service.AddUser("u-8", "carol@example.com", "Carol");
        var cache = new UserDataCache();
        // The service returns status 5 for GetVaultEmail. The finally block resets it, so other
        // tests using the shared service don't get errors.
        service.VaultEmailStatus = 5;
        try
        {
            Assert.Equal((ApiStatusCode)5, (await cache.GetVaultEmail(new UserID("u-8"))).Status);
        }
        finally { service.VaultEmailStatus = 0; }

        var calls = service.CallCount("GetVaultEmail");
        // The error result was not cached, so this lookup goes to the service again, and the call
        // count rises by one.
        Assert.Equal("carol@example.com", (await cache.GetVaultEmail(new UserID("u-8"))).Data.ToString());
        Assert.Equal(calls + 1, service.CallCount("GetVaultEmail"));
        // This time the successful result was cached, so the count stays the same.
        await cache.GetVaultEmail(new UserID("u-8"));
        Assert.Equal(calls + 1, service.CallCount("GetVaultEmail"));
    }
}
