/*
 * Checks the object helpers against a small Customer graph built by Jane(). The tests cover JSON
 * and XML round trips, lookup of members by dotted path and by expression, deep copying, and the
 * per-type lazy singleton. Each test builds its own customer, so only the SingletonLazy instances
 * persist from one test to the next.
 */
using System.Linq.Expressions;
using System.Text;
using System.Xml;
using PRINETOR.Domain.Core.Extensions;
using PRINETOR.Domain.Core.Utilities;
using Xunit;

namespace Evvotra.Tests;

public class ObjectExtensionsTests
{
    public enum LineState { Active, Disconnected }

    public class Address
    {
        public string? City { get; set; }
    }

    public class Customer
    {
        public string? FullName { get; set; }
        public int Lines { get; set; }
        public LineState State { get; set; }
        public Address? Address { get; set; }
    }

    /// <summary>
    /// Every property gets a non-default value, so a member dropped by serializing or cloning shows
    /// up as a failed assertion.
    /// </summary>
    static Customer Jane() => new() { FullName = "Jane Doe", Lines = 2, State = LineState.Disconnected, Address = new Address { City = "Dallas" } };

    [Fact]
    public void Serialize_Json_WritesCamelCaseEnumNamesAndNoNulls()
    {
        var json = new Customer { FullName = "Jane Doe", State = LineState.Disconnected }.Serialize();

        // Lines is 0 and is still written, and Address is null and is left out, so only nulls are
        // skipped and defaults are kept.
        Assert.Equal("""{"fullName":"Jane Doe","lines":0,"state":"Disconnected"}""", json);
        Assert.Equal("Jane Doe", json.Deserialize<Customer>()!.FullName);
    }

    [Fact]
    public void Serialize_Xml_WithAndWithoutTheDeclaration()
    {
        // The flag omits the declaration when true, as the two StartsWith checks below show.
        var withDeclaration = Jane().Serialize(false)!;
        var withoutDeclaration = Jane().Serialize(true)!;

        // A plain StringWriter reports UTF-16, so an encoding of utf-8 here shows that an
        // encoding-aware writer is used.
        Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-8\"?><Customer", withDeclaration);
        Assert.StartsWith("<Customer", withoutDeclaration);
        var document = new XmlDocument();
        document.LoadXml(withoutDeclaration);
        Assert.Equal("Dallas", document.DocumentElement!["Address"]!["City"]!.InnerText);
        Assert.Equal("Disconnected", document.DocumentElement["State"]!.InnerText);
    }

    [Fact]
    public void GetPropertyValue_WalksDottedPaths_AndGivesNullForAMissingOne()
    {
        var customer = Jane();

        Assert.Equal("Dallas", customer.GetPropertyValue("Address.City"));
        Assert.Equal(2, customer.GetPropertyValue("Lines"));
        // Both a missing leaf (Zip) and a missing first segment (Phone) give null instead of
        // throwing.
        Assert.Null(customer.GetPropertyValue("Address.Zip"));
        Assert.Null(customer.GetPropertyValue("Phone.Number"));
    }

    [Fact]
    public void Clone_CopiesIntoANewObject()
    {
        var customer = Jane();

        var copy = customer.Clone<Customer>()!;

        // A different Address instance with the same City shows that nested objects are copied,
        // not shared.
        Assert.NotSame(customer.Address, copy.Address);
        Assert.Equal("Dallas", copy.Address!.City);
        Assert.Equal(LineState.Disconnected, copy.State);
    }

    [Fact]
    public void GetValueAt_GivesStringsOnly_AndNullOutOfRange()
    {
        var args = new object[] { "first", 2 };

        Assert.Equal("first", args.GetValueAt());
        // Index 1 holds the int 2, not a string, so the result is null, the same as for the
        // out-of-range index 5.
        Assert.Null(args.GetValueAt(1));
        Assert.Null(args.GetValueAt(5));
    }

    [Fact]
    public void GetPropertyName_ReadsMembersAndConvertedValueMembers()
    {
        var customer = Jane();

        Assert.Equal("FullName", ((Expression<Func<string?>>)(() => customer.FullName)).GetPropertyName());
        // Returning object boxes the int, which wraps the member access in a Convert node that the
        // helper has to unwrap.
        Assert.Equal("Lines", ((Expression<Func<Customer, object>>)(c => c.Lines)).GetPropertyName());
        // Lines + 1 is an addition, not a member access, so no name can be read from it.
        Assert.ThrowsAny<Exception>(() => ((Expression<Func<Customer, object>>)(c => c.Lines + 1)).GetPropertyName());
    }

    [Fact]
    public void GetShortName_IsTheNameBeforeTheVersion()
    {
        // An assembly's full name goes on with version, culture and key token; only the leading
        // simple name is expected.
        Assert.Equal("PRINETOR.Domain.Core", typeof(ObjectExtensions).Assembly.GetShortName());
    }

    [Fact]
    public void SingletonLazy_GivesOneInstancePerType()
    {
        Assert.Same(SingletonLazy<Customer>.Instance, SingletonLazy<Customer>.Instance);
        Assert.NotSame(SingletonLazy<Address>.Instance, SingletonLazy<Customer>.Instance.Address);
    }

    [Fact]
    public void StringWriterWithEncoding_MakesXmlWriterDeclareIt()
    {
        // Without the UTF8 argument, the writer would report UTF-16 and XmlWriter would put that
        // into the declaration.
        using var text = new StringWriterWithEncoding(Encoding.UTF8);
        using (var writer = XmlWriter.Create(text))
            writer.WriteElementString("line", "1");

        Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-8\"?>", text.ToString());
    }
}
