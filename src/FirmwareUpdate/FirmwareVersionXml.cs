/*
 * Reads and writes the firmware version file, an XML document with root element Root and Version,
 * Url, CheckSum and Description child elements.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace VelvoNix.FirmwareUpdate
{
    [XmlRoot(ElementName = "Root")]
    public class FirmwareVersionXml
    {
        public string Version { get; set; }

        public string Url { get; set; }

        public string CheckSum { get; set; }

        public string Description { get; set; }

        public static FirmwareVersionXml FromXml(string xml)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(FirmwareVersionXml));

            using (StringReader sr = new StringReader(xml))
            {
                // Malformed XML or a different root makes Deserialize throw
                // InvalidOperationException, which CheckNewVersion catches.
                return xmlSerializer.Deserialize(sr) as FirmwareVersionXml;
            }
        }

        public override string ToString()
        {

            XmlSerializer xmlSerializer = new XmlSerializer(typeof(FirmwareVersionXml));

            using (StringWriter sw = new StringWriter())
            {
                xmlSerializer.Serialize(sw, this);
                return sw.ToString();
            }
        }
    }
}
