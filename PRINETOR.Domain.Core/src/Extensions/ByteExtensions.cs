/*
 * Brotli-compresses and decompresses byte arrays, turns JSON bytes back into objects, and makes a
 * 23-character URL-friendly Base64 text from a Guid.
 */
using System.IO.Compression;
using System.Text;
using System.Text.Json;

namespace PRINETOR.Domain.Core.Extensions;

public static class ByteExtensions
{
    public static byte[] Compress(this byte[]? bytes)
    {
        // A null input gives an empty array, not an exception.
        if (bytes is null) return Array.Empty<byte>();

        using var ms = new MemoryStream();
        // The inner using disposes the Brotli stream before ToArray, which flushes its last block;
        // leaveOpen true keeps ms usable afterwards.
        using (var brotliStream = new BrotliStream(ms, CompressionMode.Compress, true))
            brotliStream.Write(bytes, 0, bytes.Length);
        return ms.ToArray();
    }

    public static byte[] Decompress(this byte[] bytes)
    {
        using var orgStream = new MemoryStream(bytes);
        using var brotliStream = new BrotliStream(orgStream, CompressionMode.Decompress);
        using var decompressedStream = new MemoryStream();
        brotliStream.CopyTo(decompressedStream);
        return decompressedStream.ToArray();
    }

    public static T? Object<T>(this byte[] bytes) =>
        JsonSerializer.Deserialize<T?>(Encoding.Default.GetString(bytes));

    public static string ToStringFromBase64(this Guid guid)
    {
        var enc = Convert.ToBase64String(guid.ToByteArray());
        enc = enc.Replace("/", "_").Replace("+", "-").Insert(0, "!");
        // 16 bytes encode to 22 chars and 2 of padding; after the "!" prefix, 23 chars keep "!"
        // and all 22.
        return enc[..23];
    }
}
