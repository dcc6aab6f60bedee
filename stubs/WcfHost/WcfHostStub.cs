// Stand-in for the Obsavio service's WCF hosts CredProvHost and ObsavioTrayAppHost (.NET has no WCF
// server, and no named pipes off Windows but Unix sockets): it accepts connections on
// NamedPipeServerStreams, speaks the .NET Message Framing protocol (Framing.cs) with the binary
// session encoder, and answers by action. CredProvHost keeps the users it is given (name, password,
// in range), answers GetInRangeData and GetUsers, pushes UpdateInRange to the sessions that called
// OpenServiceCallbacks whenever a user changes (until ShutdownServiceCallbacks) and records
// NotifyOfUnlock. ObsavioTrayAppHost records Open and the Windows user it is told.
using System.Collections.Concurrent;
using System.IO.Pipes;
using System.Runtime.Serialization;
using System.ServiceModel.Channels;
using System.Xml;
using System.Xml.Linq;

namespace Obsavio.Stubs;

/// <summary>The wire form of the library's CredProvData.</summary>
[DataContract(Name = "CredProvData", Namespace = WcfHostStub.Namespace)]
public sealed class InRangeUser
{
    [DataMember(Name = "Username")] public string Username { get; set; }
    [DataMember(Name = "Password")] public string Password { get; set; }
    [DataMember(Name = "InRange")] public bool InRange { get; set; }
    [DataMember(Name = "DeviceUnlockEnabled")] public bool DeviceUnlockEnabled { get; set; }
}

public sealed class WcfHostStub : IDisposable
{
    public const string Namespace = "http://obsavioUiService";
    public static readonly string[] HostNames = { "CredProvHost", "ObsavioTrayAppHost" };

    private readonly CancellationTokenSource stop = new();
    private readonly ConcurrentDictionary<Session, bool> sessions = new();

    public ConcurrentDictionary<string, InRangeUser> Users { get; } = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>Every operation received, by name, in order.</summary>
    public ConcurrentQueue<string> Operations { get; } = new();
    public ConcurrentQueue<bool> Unlocks { get; } = new();
    public ConcurrentQueue<string> WindowsUsers { get; } = new();
    public int Opens => Operations.Count(op => op == "Open");
    public int Connections => sessions.Count;
    public int CallbackSessions => sessions.Keys.Count(s => s.Callbacks);

    private WcfHostStub(IEnumerable<string> pipeNames)
    {
        foreach (var name in pipeNames) { _ = Task.Run(() => Listen(name)); }
    }

    public static WcfHostStub Start(params string[] pipeNames) => new(pipeNames.Length > 0 ? pipeNames : HostNames);

    /// <summary>Sets a user's state and pushes it to the sessions that opened callbacks.</summary>
    public void SetUser(string username, string password, bool inRange)
    {
        Users[username] = new InRangeUser { Username = username, Password = password, InRange = inRange };
        var push = Users.Values.ToList();
        foreach (var session in sessions.Keys.Where(s => s.Callbacks))
        {
            _ = Send(session, Message.CreateMessage(session.Connection.MessageVersion, $"{Namespace}/ICredProvService/UpdateInRange",
                new WrappedBody("UpdateInRange", "inRangeData", push)));
        }
    }

    /// <summary>Drops every connection, as a restarting service would.</summary>
    public void DropConnections()
    {
        foreach (var session in sessions.Keys) { session.Connection.Dispose(); }
    }

    private async Task Listen(string pipeName)
    {
        while (!stop.IsCancellationRequested)
        {
            var pipe = new NamedPipeServerStream(pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances,
                PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
            try
            {
                await pipe.WaitForConnectionAsync(stop.Token);
            }
            catch (OperationCanceledException)
            {
                await pipe.DisposeAsync();
                return;
            }
            _ = Task.Run(() => Serve(new Session(new FramingConnection(pipe))));
        }
    }

    private async Task Serve(Session session)
    {
        sessions[session] = true;
        try
        {
            await session.Connection.AcceptPreambleAsync(stop.Token);
            Message message;
            while ((message = await session.Connection.ReadMessageAsync(stop.Token)) != null)
            {
                await Handle(session, message);
            }
        }
        catch (Exception e) when (e is IOException or EndOfStreamException or ObjectDisposedException or OperationCanceledException or System.ServiceModel.CommunicationException or XmlException)
        {
        }
        finally
        {
            sessions.TryRemove(session, out _);
            session.Connection.Dispose();
        }
    }

    private async Task Handle(Session session, Message request)
    {
        var action = request.Headers.Action ?? "";
        var operation = action[(action.LastIndexOf('/') + 1)..];
        var body = request.IsEmpty ? new XElement("empty") : (XElement)XNode.ReadFrom(request.GetReaderAtBodyContents());
        Operations.Enqueue(operation);

        object result = null;
        switch (operation)
        {
            case "GetInRangeData":
                result = Users.Values.ToList();
                break;
            case "GetUsers":
                result = Users.Keys.ToList();
                break;
            case "NotifyOfUnlock":
                Unlocks.Enqueue((bool)body.Elements().First());
                break;
            case "OpenServiceCallbacks":
                session.Callbacks = true;
                break;
            case "ShutdownServiceCallbacks":
                session.Callbacks = false;
                break;
            case "SetCurrentWindowsUser":
                WindowsUsers.Enqueue(body.Descendants().FirstOrDefault(e => e.Name.LocalName == "username")?.Value);
                break;
        }

        // One-way operations carry no MessageId and get no reply.
        if (request.Headers.MessageId != null)
        {
            var reply = Message.CreateMessage(request.Version, action + "Response", new WrappedBody(operation + "Response", operation + "Result", result));
            reply.Headers.RelatesTo = request.Headers.MessageId;
            await Send(session, reply);
        }
    }

    private static async Task Send(Session session, Message message)
    {
        try { await session.Connection.SendAsync(message); }
        catch (Exception e) when (e is IOException or ObjectDisposedException) { }
    }

    public void Dispose()
    {
        stop.Cancel();
        DropConnections();
    }

    private sealed class Session(FramingConnection connection)
    {
        public FramingConnection Connection { get; } = connection;
        public volatile bool Callbacks;
    }

    /// <summary>An operation's wrapper element with its one part written by the data-contract serializer.</summary>
    private sealed class WrappedBody(string wrapper, string partName, object part) : BodyWriter(true)
    {
        protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
        {
            writer.WriteStartElement(wrapper, Namespace);
            if (part != null)
            {
                new DataContractSerializer(part.GetType(), partName, Namespace).WriteObject(writer, part);
            }
            writer.WriteEndElement();
        }
    }
}
