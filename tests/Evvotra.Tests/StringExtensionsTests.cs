/*
 * Checks the string helpers on service replies: a camelCase JSON envelope read into
 * ObjectContainer and its device DTO, an XML body rejected with a JsonException, and
 * capitalization of the first letter.
 */
using System.Text.Json;
using Evvotra.Tools.CLI.Helpers.Base;
using Evvotra.Tools.CLI.Helpers.Device.DTOs;
using PRINETOR.Domain.Core.Extensions;
using Xunit;

namespace Evvotra.Tests;

public class StringExtensionsTests
{
    [Fact]
    public void Deserialize_ReadsCamelCaseEnvelopeIntoDtoWithPropertyNames()
    {
        // The keys are camelCase, for example deviceStatus, while the asserts read DeviceStatus,
        // so the reader must match names across case.
        const string reply = """{"data":{"imei":"35","model":"X1","network":"Red","deviceStatus":"ok"},"status":true,"message":"done"}""";

        var container = reply.Deserialize<ObjectContainer<CheckDeviceImeiResponse>>();

        Assert.True(container!.Status);
        Assert.Equal("done", container.Message);
        Assert.Equal("X1", container.Data.Model);
        Assert.Equal("ok", container.Data.DeviceStatus);
    }

    [Fact]
    public void Deserialize_ThrowsOnXmlBody()
    {
        Assert.ThrowsAny<JsonException>(() => "<data><status>true</status></data>".Deserialize<ObjectContainer<CheckDeviceImeiResponse>>());
    }

    [Theory]
    [InlineData("red", "Red")]
    [InlineData("PURPLE", "Purple")]
    public void CapitalizeFirst_GivesTheTypeAsSent(string input, string expected)
    {
        // PURPLE becomes Purple, so the rest of the word is lowered, not only the first letter
        // raised.
        Assert.Equal(expected, input.CapitalizeFirst());
    }
}
