// Stand-in for the Obsavio Windows service, gRPC side: an ASP.NET Core gRPC server on the Unix socket
// that .NET's NamedPipeClientStream(".", "OBSAVIO_PIPE") connects to off Windows, HTTP/2 without TLS.
// It serves only the rpcs the library calls. What it sends comes from what it is told through this
// class (users, in-range state, key and vault changes, questions for the tray app); it records the
// answers that come back. Tests start it in-process; Program.cs runs it with line commands.
using System.Collections.Concurrent;
using Grpc.Core;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Obsavio.Grpc;

namespace Obsavio.Stubs;

public sealed class ObsavioServiceStub : IAsyncDisposable
{
    public const string PipeName = "OBSAVIO_PIPE";

    private readonly WebApplication app;

    /// <summary>Where NamedPipeClientStream looks for a pipe of this name on Linux and macOS.</summary>
    public static string SocketPath(string pipeName) => Path.Combine(Path.GetTempPath(), "CoreFxPipe_" + pipeName);

    // What the stand-in has been told.
    public ConcurrentDictionary<string, GetUserIdResponseMessage> Users { get; } = new();
    /// <summary>The status GetVaultEmail answers with (0 is no error).</summary>
    public int VaultEmailStatus { get; set; }
    public ConcurrentDictionary<string, InRangeUserData> InRangeUsers { get; } = new();
    public ConcurrentDictionary<string, int> Calls { get; } = new();

    // Server streams.
    public Broadcast<ChangedVaultObjectsMessage> VaultChanges { get; } = new();
    public Broadcast<UpdateKeyResponseMessage> KeyUpdates { get; } = new();
    public Broadcast<InRangeUpdateMessage> InRangeUpdates { get; } = new();
    public Broadcast<PairingUpdateMessage> PairingProgress { get; } = new();
    public Broadcast<PairingDeviceUpdateMessage> PairingDevices { get; } = new();
    public Broadcast<OtaUpdateResponseMessage> OtaUpdates { get; } = new();
    public Broadcast<GetInRangeDataMessage> InRangeData { get; }
    public Broadcast<TrayAppUpdateMessage> TrayAppUpdates { get; } = new();

    // Questions for the tray app.
    public Questions<GetIdleTimeRequestMessage, GetIdleTimeResponseMessage> IdleTime { get; } = new();
    public Questions<StartServicesRequestMessage, StartServicesResponseMessage> StartServices { get; } = new();
    public Questions<KeyboardTypeRequestMessage, KeyboardTypeResponseMessage> KeyboardType { get; } = new();
    public Questions<GetFFPathRequestMessage, GetFFPathResponseMessage> FFPath { get; } = new();
    public Questions<GetFFOriginIdsRequestMessage, GetFFOriginIdsMessage> FFOriginIds { get; } = new();
    public Questions<AuthenticodeRequestMessage, AuthenticodeResponseMessage> Authenticode { get; } = new();
    public Questions<GetTitleProcessIdRequestMessage, GetTitleProcessIdResponseMessage> TitleProcessId { get; } = new();

    private ObsavioServiceStub(string socketPath)
    {
        InRangeData = new Broadcast<GetInRangeDataMessage>(() => new[] { InRangeSnapshot() });

        File.Delete(socketPath);
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        builder.WebHost.ConfigureKestrel(kestrel =>
            kestrel.ListenUnixSocket(socketPath, listen => listen.Protocols = HttpProtocols.Http2));
        builder.Services.AddGrpc();
        builder.Services.AddSingleton(this);
        app = builder.Build();
        app.MapGrpcService<ApiService>();
        app.MapGrpcService<PreferencesService>();
        app.MapGrpcService<BluetoothService>();
        app.MapGrpcService<CredentialProviderService>();
        app.MapGrpcService<TrayAppService>();
    }

    /// <summary>Starts serving on the service's pipe (or another pipe name).</summary>
    public static async Task<ObsavioServiceStub> StartAsync(string pipeName = PipeName)
    {
        var stub = new ObsavioServiceStub(SocketPath(pipeName));
        await stub.app.StartAsync();
        return stub;
    }

    public void AddUser(string userId, string email, string name)
    {
        Users[userId] = new GetUserIdResponseMessage { UserId = userId, Email = email, Name = name };
    }

    /// <summary>Sets a Windows user's in-range state and tells the credential provider subscribers.</summary>
    public void SetInRange(string username, string password, bool inRange)
    {
        InRangeUsers[username] = new InRangeUserData { Username = username, Password = password, InRange = inRange };
        InRangeData.Publish(InRangeSnapshot());
    }

    private GetInRangeDataMessage InRangeSnapshot()
    {
        var message = new GetInRangeDataMessage();
        message.Data.AddRange(InRangeUsers.Values.Select(u => u.Clone()));
        return message;
    }

    internal void Count(string rpc) => Calls.AddOrUpdate(rpc, 1, (_, n) => n + 1);

    public int CallCount(string rpc) => Calls.TryGetValue(rpc, out var n) ? n : 0;

    public async ValueTask DisposeAsync()
    {
        await app.StopAsync(TimeSpan.FromSeconds(2));
        await app.DisposeAsync();
    }

    private sealed class ApiService(ObsavioServiceStub stub) : Api.ApiBase
    {
        public override Task<GetVaultUserNameResponseMessage> GetVaultUserNameAlt(GetVaultUserNameAltRequestMessage request, ServerCallContext context)
        {
            stub.Count(nameof(GetVaultUserNameAlt));
            return Task.FromResult(new GetVaultUserNameResponseMessage { UserName = stub.Users.TryGetValue(request.UserId, out var user) ? user.Name : "" });
        }

        public override Task<GetUserIdResponseMessage> GetUserId(GetUserIdRequestMessage request, ServerCallContext context)
        {
            stub.Count(nameof(GetUserId));
            var user = stub.Users.Values.FirstOrDefault(u => string.Equals(u.Email, request.Email, StringComparison.OrdinalIgnoreCase));
            return user != null ? Task.FromResult(user) : throw new RpcException(new Status(StatusCode.NotFound, request.Email));
        }

        public override Task<GetVaultEmailResponseMessage> GetVaultEmail(GetVaultEmailRequestMessage request, ServerCallContext context)
        {
            stub.Count(nameof(GetVaultEmail));
            return Task.FromResult(new GetVaultEmailResponseMessage
            {
                Status = stub.VaultEmailStatus,
                VaultEmail = stub.Users.TryGetValue(request.UserId, out var user) ? user.Email : ""
            });
        }

        public override Task SubscribeUpdateVaultObjects(Empty request, IServerStreamWriter<ChangedVaultObjectsMessage> responseStream, ServerCallContext context) =>
            stub.VaultChanges.Serve(responseStream, context);
    }

    private sealed class PreferencesService(ObsavioServiceStub stub) : Preferences.PreferencesBase
    {
        public override Task SubscribeUpdateKey(Empty request, IServerStreamWriter<UpdateKeyResponseMessage> responseStream, ServerCallContext context) =>
            stub.KeyUpdates.Serve(responseStream, context);
    }

    private sealed class BluetoothService(ObsavioServiceStub stub) : Bluetooth.BluetoothBase
    {
        public override Task SubscribeInRangeUpdates(Empty request, IServerStreamWriter<InRangeUpdateMessage> responseStream, ServerCallContext context) =>
            stub.InRangeUpdates.Serve(responseStream, context);

        public override Task SubscribePairingProgress(Empty request, IServerStreamWriter<PairingUpdateMessage> responseStream, ServerCallContext context) =>
            stub.PairingProgress.Serve(responseStream, context);

        public override Task SubscribePairingDeviceUpdates(Empty request, IServerStreamWriter<PairingDeviceUpdateMessage> responseStream, ServerCallContext context) =>
            stub.PairingDevices.Serve(responseStream, context);

        public override Task SubscribeOtaUpdates(Empty request, IServerStreamWriter<OtaUpdateResponseMessage> responseStream, ServerCallContext context) =>
            stub.OtaUpdates.Serve(responseStream, context);
    }

    private sealed class CredentialProviderService(ObsavioServiceStub stub) : CredentialProvider.CredentialProviderBase
    {
        public override Task SubscribeGetInRangeData(Empty request, IServerStreamWriter<GetInRangeDataMessage> responseStream, ServerCallContext context) =>
            stub.InRangeData.Serve(responseStream, context);
    }

    private sealed class TrayAppService(ObsavioServiceStub stub) : TrayApp.TrayAppBase
    {
        public override Task SubscribeTrayAppUpdates(Empty request, IServerStreamWriter<TrayAppUpdateMessage> responseStream, ServerCallContext context) =>
            stub.TrayAppUpdates.Serve(responseStream, context);

        public override Task SubscribeGetIdleTime(IAsyncStreamReader<GetIdleTimeResponseMessage> requestStream, IServerStreamWriter<GetIdleTimeRequestMessage> responseStream, ServerCallContext context) =>
            stub.IdleTime.Serve(requestStream, responseStream, context);

        public override Task SubscribeStartServices(IAsyncStreamReader<StartServicesResponseMessage> requestStream, IServerStreamWriter<StartServicesRequestMessage> responseStream, ServerCallContext context) =>
            stub.StartServices.Serve(requestStream, responseStream, context);

        public override Task SubscribeKeyboardType(IAsyncStreamReader<KeyboardTypeResponseMessage> requestStream, IServerStreamWriter<KeyboardTypeRequestMessage> responseStream, ServerCallContext context) =>
            stub.KeyboardType.Serve(requestStream, responseStream, context);

        public override Task SubscribeGetFFPath(IAsyncStreamReader<GetFFPathResponseMessage> requestStream, IServerStreamWriter<GetFFPathRequestMessage> responseStream, ServerCallContext context) =>
            stub.FFPath.Serve(requestStream, responseStream, context);

        public override Task SubscribeGetFFOriginIds(IAsyncStreamReader<GetFFOriginIdsMessage> requestStream, IServerStreamWriter<GetFFOriginIdsRequestMessage> responseStream, ServerCallContext context) =>
            stub.FFOriginIds.Serve(requestStream, responseStream, context);

        public override Task SubscribeAuthenticode(IAsyncStreamReader<AuthenticodeResponseMessage> requestStream, IServerStreamWriter<AuthenticodeRequestMessage> responseStream, ServerCallContext context) =>
            stub.Authenticode.Serve(requestStream, responseStream, context);

        public override Task SubscribeGetTitleProcessId(IAsyncStreamReader<GetTitleProcessIdResponseMessage> requestStream, IServerStreamWriter<GetTitleProcessIdRequestMessage> responseStream, ServerCallContext context) =>
            stub.TitleProcessId.Serve(requestStream, responseStream, context);
    }
}
