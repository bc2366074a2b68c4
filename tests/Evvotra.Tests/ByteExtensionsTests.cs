/*
 * Checks the byte helpers by round trips: compressing and then decompressing repetitive text,
 * turning an object into bytes and back, and the short text form of a Guid.
 */
using System.Text;
using PRINETOR.Domain.Core.Extensions;
using Xunit;

namespace Evvotra.Tests;

public class ByteExtensionsTests
{
    [Fact]
    public void Compress_ThenDecompress_GivesTheBytesBack()
    {
        // Two hundred copies of the same eight characters compress well, so the size check below
        // has room to pass.
        var bytes = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("evvotra ", 200)));

        var compressed = bytes.Compress();

        Assert.True(compressed.Length < bytes.Length);
        Assert.Equal(bytes, compressed.Decompress());
        // A null array compresses to an empty one rather than throwing.
        Assert.Empty(((byte[]?)null).Compress());
    }

    [Fact]
    public void Bytes_ThenObject_GivesTheObjectBack()
    {
        // The non-ASCII name checks that characters outside ASCII survive the trip through bytes.
        var copy = new HttpClientImplementationTests.Item { Name = "ü-line", Count = 4 }.Bytes().Object<HttpClientImplementationTests.Item>();

        Assert.Equal("ü-line", copy!.Name);
        Assert.Equal(4, copy.Count);
    }

    [Fact]
    public void ToStringFromBase64_GivesAUrlSafeMarkedPrefix()
    {
        var guid = new Guid(Enumerable.Repeat((byte)0xFB, 16).ToArray());

        var text = guid.ToStringFromBase64();

        Assert.Equal(23, text.Length);
        // Sixteen bytes give 24 Base64 characters, the last two being padding; the expected text
        // keeps the first 22, turns '/' and '+' into '_' and '-', and puts '!' in front, 23
        // characters in all.
        Assert.Equal("!" + Convert.ToBase64String(guid.ToByteArray())[..22].Replace("/", "_").Replace("+", "-"), text);
        Assert.DoesNotContain('/', text);
        Assert.DoesNotContain('+', text);
    }
}
