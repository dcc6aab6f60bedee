/*
 * Converts between byte arrays and WinRT IBuffer objects through DataReader and DataWriter.
 * ReadBytes copies the whole buffer into a new array of matching length. ToIBuffer writes the
 * bytes and detaches the writer's buffer so the buffer outlives the disposed writer and stream.
 */
namespace Obsavio.Utilities
{
    internal static class Windows10Extensions
    {
        internal static byte[] ReadBytes(this Windows.Storage.Streams.IBuffer buffer)
        {
            byte[] bytes = new byte[buffer.Length];
            using (var reader = Windows.Storage.Streams.DataReader.FromBuffer(buffer))
            {
                reader.ReadBytes(bytes);
            }
            return bytes;
        }

        internal static Windows.Storage.Streams.IBuffer ToIBuffer(this byte[] data)
        {
            Windows.Storage.Streams.IBuffer buffer;
            using (var stream = new Windows.Storage.Streams.InMemoryRandomAccessStream())
            {
                using(var writer = new Windows.Storage.Streams.DataWriter(stream))
                {
                    writer.WriteBytes(data);
                    // Detaching before disposal keeps the buffer from being closed along with the
                    // writer.
                    buffer = writer.DetachBuffer();
                }
            }
            return buffer;
        }
    }
}
