// Stand-in for WCF's NetNamedPipeBinding (System.ServiceModel.NetNamedPipe, which is not served
// here and has no transport off Windows), compiled into Obsavio only where the OS is not Windows.
// It has the members the WCF clients call: binary message encoding over a connection-oriented
// transport built on System.ServiceModel.NetFramingBase (the .NET Message Framing protocol), whose
// connection is a NamedPipeClientStream named by the address's first path segment
// (net.pipe://localhost/CredProvHost/... opens the pipe "CredProvHost", a Unix socket here).
// Transport security: there is no Windows identity to authenticate the pipe with here, so
// NetNamedPipeSecurityMode.Transport is accepted but adds no stream upgrade.
using System.IO.Pipes;
using System.ServiceModel.Channels;

namespace System.ServiceModel
{
    public enum NetNamedPipeSecurityMode
    {
        None,
        Transport
    }

    public class NetNamedPipeBinding : Binding
    {
        private readonly NamedPipeTransportBindingElement transport = new();
        private readonly BinaryMessageEncodingBindingElement encoding = new();

        public NetNamedPipeBinding() : this(NetNamedPipeSecurityMode.Transport)
        {
        }

        public NetNamedPipeBinding(NetNamedPipeSecurityMode securityMode)
        {
            SecurityMode = securityMode;
        }

        public NetNamedPipeSecurityMode SecurityMode { get; }

        public override string Scheme => transport.Scheme;

        public override BindingElementCollection CreateBindingElements()
        {
            return new BindingElementCollection { encoding, transport };
        }
    }
}

namespace System.ServiceModel.Channels
{
    internal sealed class NamedPipeTransportBindingElement : ConnectionOrientedTransportBindingElement
    {
        public NamedPipeTransportBindingElement()
        {
        }

        private NamedPipeTransportBindingElement(NamedPipeTransportBindingElement other) : base(other)
        {
        }

        public override string Scheme => "net.pipe";

        public override BindingElement Clone() => new NamedPipeTransportBindingElement(this);

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            if (!CanBuildChannelFactory<TChannel>(context))
            {
                throw new ArgumentException($"Unsupported channel type {typeof(TChannel)}.", nameof(TChannel));
            }
            return new NamedPipeChannelFactory<TChannel>(this, context);
        }
    }

    internal sealed class NamedPipeChannelFactory<TChannel> : NetFramingTransportChannelFactory<TChannel>
    {
        public NamedPipeChannelFactory(NamedPipeTransportBindingElement bindingElement, BindingContext context)
            : base(bindingElement, context, bindingElement.Scheme, TimeSpan.FromMinutes(2), 10)
        {
        }

        public override string Scheme => "net.pipe";

        public override IConnectionInitiator GetConnectionInitiator() => new NamedPipeConnectionInitiator(ConnectionBufferSize);

        protected override string GetConnectionPoolKey(EndpointAddress address, Uri via) => via.AbsoluteUri;
    }

    internal sealed class NamedPipeConnectionInitiator : IConnectionInitiator
    {
        private readonly int bufferSize;

        public NamedPipeConnectionInitiator(int bufferSize)
        {
            this.bufferSize = bufferSize;
        }

        /// <summary>The pipe is named by the address's first path segment.</summary>
        internal static string PipeName(Uri uri) => uri.Segments.Length > 1 ? uri.Segments[1].TrimEnd('/') : uri.Host;

        public async ValueTask<IConnection> ConnectAsync(Uri uri, TimeSpan timeout)
        {
            var pipe = new NamedPipeClientStream(".", PipeName(uri), PipeDirection.InOut, PipeOptions.Asynchronous);
            try
            {
                // One attempt: like the real binding, which finds no pipe that a service has published,
                // a pipe that nothing listens on fails at once instead of a thread polling it for the
                // whole open timeout.
                await pipe.ConnectAsync(0);
                return new StreamConnection(pipe, bufferSize);
            }
            catch (Exception e) when (e is IOException or TimeoutException or UnauthorizedAccessException)
            {
                await pipe.DisposeAsync();
                throw new EndpointNotFoundException($"No pipe is listening at {uri}.", e);
            }
        }
    }

    /// <summary>A connection over a connected pipe stream.</summary>
    internal sealed class StreamConnection : IConnection
    {
        private readonly Stream stream;

        public StreamConnection(Stream stream, int bufferSize)
        {
            this.stream = stream;
            ConnectionBufferSize = bufferSize;
        }

        public int ConnectionBufferSize { get; }

        public async ValueTask<int> ReadAsync(Memory<byte> buffer, TimeSpan timeout)
        {
            using var cancel = Cancellation(timeout);
            try
            {
                return await stream.ReadAsync(buffer, cancel.Token);
            }
            catch (OperationCanceledException e)
            {
                throw new TimeoutException($"No data within {timeout}.", e);
            }
            catch (IOException e)
            {
                throw new CommunicationException(e.Message, e);
            }
        }

        public async ValueTask WriteAsync(ReadOnlyMemory<byte> buffer, bool immediate, TimeSpan timeout)
        {
            using var cancel = Cancellation(timeout);
            try
            {
                await stream.WriteAsync(buffer, cancel.Token);
                if (immediate) { await stream.FlushAsync(cancel.Token); }
            }
            catch (OperationCanceledException e)
            {
                throw new TimeoutException($"Could not write within {timeout}.", e);
            }
            catch (IOException e)
            {
                throw new CommunicationException(e.Message, e);
            }
        }

        public void Abort() => stream.Dispose();

        public async ValueTask CloseAsync(TimeSpan timeout) => await stream.DisposeAsync();

        private static CancellationTokenSource Cancellation(TimeSpan timeout) =>
            timeout >= TimeSpan.FromMilliseconds(int.MaxValue) || timeout == Timeout.InfiniteTimeSpan ? new CancellationTokenSource() : new CancellationTokenSource(timeout);
    }
}
