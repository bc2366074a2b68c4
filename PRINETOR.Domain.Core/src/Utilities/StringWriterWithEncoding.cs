/*
 * A StringWriter that reports the given encoding instead of UTF-16, so an XmlWriter on it declares
 * that encoding.
 */
using System.Text;

namespace PRINETOR.Domain.Core.Utilities;

public sealed class StringWriterWithEncoding : StringWriter
{
    public StringWriterWithEncoding(System.Text.Encoding encoding) => Encoding = encoding;
    
    public override System.Text.Encoding Encoding { get; }
}
