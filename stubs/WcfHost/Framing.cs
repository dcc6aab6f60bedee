// Part of the WCF host stand-in (see WcfHostStub.cs): the server side of the .NET Message Framing
// protocol as the duplex session transport uses it: the preamble (version, mode, via, known
// encoding, preamble end) answered with its ack, then sized envelopes, then end.
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;

namespace Obsavio.Stubs;

internal sealed class FramingConnection : IDisposable
{
    private const byte VersionRecord = 0x00, ModeRecord = 0x01, ViaRecord = 0x02, KnownEncodingRecord = 0x03,
        ExtensibleEncodingRecord = 0x04, SizedEnvelopeRecord = 0x06, EndRecord = 0x07, FaultRecord = 0x08,
        UpgradeRequestRecord = 0x09, PreambleAckRecord = 0x0B, PreambleEndRecord = 0x0C;

    private const byte BinarySessionEncoding = 0x08;

    private readonly Stream stream;
    private readonly SemaphoreSlim writeLock = new(1, 1);
    private readonly MessageEncoder encoder = new BinaryMessageEncodingBindingElement().CreateMessageEncoderFactory().CreateSessionEncoder();
    private readonly BufferManager buffers = BufferManager.CreateBufferManager(1 << 20, 1 << 16);

    public FramingConnection(Stream stream)
    {
        this.stream = stream;
    }

    public Uri Via { get; private set; }

    public MessageVersion MessageVersion => encoder.MessageVersion;

    /// <summary>Reads the client's preamble and acknowledges it.</summary>
    public async Task AcceptPreambleAsync(CancellationToken cancel)
    {
        while (true)
        {
            var record = await ReadByteAsync(cancel);
            switch (record)
            {
                case VersionRecord:
                    // The two version bytes are dropped unchecked, where a WCF server faults a
                    // version it does not support.
                    await ReadExactlyAsync(2, cancel);
                    break;
                case ModeRecord:
                    // Any mode byte is accepted here, where a WCF server faults a mode it does not
                    // support.
                    await ReadByteAsync(cancel);
                    break;
                case ViaRecord:
                    // The via is kept as sent and never matched against the pipe name, where a WCF
                    // server faults an address that has no endpoint.
                    Via = new Uri(Encoding.UTF8.GetString(await ReadExactlyAsync(await ReadSizeAsync(cancel), cancel)));
                    break;
                case KnownEncodingRecord:
                    if (await ReadByteAsync(cancel) != BinarySessionEncoding) { await FaultAsync("http://schemas.microsoft.com/ws/2006/05/framing/faults/UnsupportedEncoding"); }
                    break;
                // Every extensible encoding and every stream upgrade is refused, so a client
                // binding with transport security cannot connect here, whereas a WCF server
                // answers an upgrade it supports with an upgrade response record.
                case ExtensibleEncodingRecord:
                case UpgradeRequestRecord:
                    await ReadExactlyAsync(await ReadSizeAsync(cancel), cancel);
                    await FaultAsync(record == UpgradeRequestRecord
                        ? "http://schemas.microsoft.com/ws/2006/05/framing/faults/UpgradeInvalid"
                        : "http://schemas.microsoft.com/ws/2006/05/framing/faults/UnsupportedEncoding");
                    break;
                case PreambleEndRecord:
                    await WriteAsync(new[] { PreambleAckRecord });
                    return;
                default:
                    throw new ProtocolException($"Unexpected framing record 0x{record:x2} in the preamble.");
            }
        }
    }

    /// <summary>The next message, or null when the client ends the session.</summary>
    public async Task<Message> ReadMessageAsync(CancellationToken cancel)
    {
        var record = await ReadByteAsync(cancel);
        if (record == EndRecord)
        {
            await WriteAsync(new[] { EndRecord });
            return null;
        }
        if (record != SizedEnvelopeRecord) { throw new ProtocolException($"Unexpected framing record 0x{record:x2}."); }

        var envelope = await ReadExactlyAsync(await ReadSizeAsync(cancel), cancel);
        var buffer = buffers.TakeBuffer(envelope.Length);
        Buffer.BlockCopy(envelope, 0, buffer, 0, envelope.Length);
        return encoder.ReadMessage(new ArraySegment<byte>(buffer, 0, envelope.Length), buffers);
    }

    public async Task SendAsync(Message message)
    {
        await writeLock.WaitAsync();
        try
        {
            var encoded = encoder.WriteMessage(message, int.MaxValue, buffers);
            var record = new List<byte> { SizedEnvelopeRecord };
            record.AddRange(EncodeSize(encoded.Count));
            record.AddRange(encoded);
            buffers.ReturnBuffer(encoded.Array);
            await stream.WriteAsync(record.ToArray());
            await stream.FlushAsync();
        }
        finally { writeLock.Release(); }
    }

    private async Task FaultAsync(string fault)
    {
        var text = Encoding.UTF8.GetBytes(fault);
        await WriteAsync(new[] { FaultRecord }.Concat(EncodeSize(text.Length)).Concat(text).ToArray());
        throw new ProtocolException(fault);
    }

    private async Task WriteAsync(byte[] bytes)
    {
        await writeLock.WaitAsync();
        try
        {
            await stream.WriteAsync(bytes);
            await stream.FlushAsync();
        }
        finally { writeLock.Release(); }
    }

    /// <summary>Sizes are written seven bits a byte, low bits first, the high bit marking that more follow.</summary>
    private static IEnumerable<byte> EncodeSize(int size)
    {
        do
        {
            var low = (byte)(size & 0x7F);
            size >>= 7;
            yield return size > 0 ? (byte)(low | 0x80) : low;
        } while (size > 0);
    }

    private async Task<int> ReadSizeAsync(CancellationToken cancel)
    {
        int size = 0, shift = 0;
        byte next;
        do
        {
            next = await ReadByteAsync(cancel);
            size |= (next & 0x7F) << shift;
            shift += 7;
        } while ((next & 0x80) != 0 && shift < 35);
        return size;
    }

    private async Task<byte> ReadByteAsync(CancellationToken cancel) => (await ReadExactlyAsync(1, cancel))[0];

    private async Task<byte[]> ReadExactlyAsync(int count, CancellationToken cancel)
    {
        var bytes = new byte[count];
        await stream.ReadExactlyAsync(bytes, cancel);
        return bytes;
    }

    public void Dispose() => stream.Dispose();
}
