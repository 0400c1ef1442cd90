/*
 * Writes a two-item XML order and a stylesheet into a temporary folder, runs XslTransformator on
 * them, and checks the output file. The stylesheet yields a list element whose count attribute is
 * 2 and whose text is the second item, milk.
 */
using System.IO;
using Xunit;

namespace Xbp2NetService.Tests
{
	public class XslTransformatorTests
	{
		[Fact]
		public void WritesTheTransformedFile()
		{
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
			string xml = Path.Combine(folder, "in.xml");
			string xsl = Path.Combine(folder, "style.xsl");
			string output = Path.Combine(folder, "out.xml");
			File.WriteAllText(xml, "<order><item>bread</item><item>milk</item></order>");
			File.WriteAllText(xsl, "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'><xsl:template match='/'><list count='{count(order/item)}'><xsl:value-of select='order/item[2]'/></list></xsl:template></xsl:stylesheet>");

			new XslTransformator().Transform(xml, xsl, output);

			// EndsWith allows an XML declaration or other prefix before the element.
			Assert.EndsWith("<list count=\"2\">milk</list>", File.ReadAllText(output));
		}
	}
}
