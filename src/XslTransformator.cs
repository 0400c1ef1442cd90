/*
 * Transforms an XML file with an XSLT stylesheet and writes the result to a UTF-8 output file.
 */
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace Xbp2NetService
{
	public class XslTransformator
	{
		public void Transform(string xmlFile, string stylesheet, string output)
		{
			var trans = new XslCompiledTransform();
			// Enables the document() function and embedded script in the stylesheet.
			var settings = new XsltSettings(true, true);
			trans.Load(stylesheet, settings, new XmlUrlResolver());

			// DTDs are parsed, but with no resolver set, so external resources they reference are
			// not loaded.
			var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null };
			XPathDocument xpath;
			using (var reader = XmlReader.Create(xmlFile, readerSettings))
			{
				xpath = new XPathDocument(reader);
			}

			using (var writer = new XmlTextWriter(output, System.Text.Encoding.UTF8))
			{
				trans.Transform(xpath, null, writer, null);
			}
		}
	}
}
