/*
 * Round-trips a RuntimeConfig through XmlSerializer to show that the backend type name and config
 * file name survive serialization. The type name is expected as an XML attribute, not a child
 * element.
 */
using System.IO;
using System.Xml.Serialization;
using EvriRa.Runtime;
using Xunit;

namespace EvriRa.Tests
{
    public class RuntimeConfigTests
    {
        [Fact]
        public void ConfigIsWrittenToXmlAndReadBack()
        {
            RuntimeConfig config = new RuntimeConfig();
            config.backendTypeName = "EvriRa.Backend.Cpu";
            config.backendConfigFileName = "cpu.xml";

            XmlSerializer serializer = new XmlSerializer(typeof(RuntimeConfig));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, config);
            string xml = writer.ToString();

            Assert.Contains("backendTypeName=\"EvriRa.Backend.Cpu\"", xml);
            // The result is read through the IRuntimeConfig interface, which the deserialized
            // object must implement.
            IRuntimeConfig read = (IRuntimeConfig)serializer.Deserialize(new StringReader(xml));
            Assert.Equal("EvriRa.Backend.Cpu", read.backendTypeName);
            Assert.Equal("cpu.xml", read.backendConfigFileName);
        }
    }
}
