/*
 * Classes that System.Xml.Serialization fills from a SignLayout document: the root holds an ID and
 * its logical units, each logical unit an address, a type and its virtual units, and each virtual
 * unit a type and a start and end position.
 */
using System.Xml.Serialization;

namespace Braroro.Elvovia.TC.EmpathMessageManager.Common
{
    /// <summary>
    /// The layout XML that message details carry in LayoutFileXml, for example
    /// &lt;SignLayout ID="1"&gt;&lt;LogicalUnit Address="1" Type="Text"&gt;&lt;VirtualUnit Type="Text"&gt;
    /// &lt;StartPosition X="1" Y="1"/&gt;&lt;EndPosition X="96" Y="16"/&gt;&lt;/VirtualUnit&gt;&lt;/LogicalUnit&gt;&lt;/SignLayout&gt;.
    /// </summary>
    [XmlRoot("SignLayout")]
    public class SignLayout
    {
        [XmlAttribute]
        public int ID { get; set; }

        /// <summary>
        /// Each LogicalUnit child of the root becomes one array item; with XmlElement on an array,
        /// the items stand directly under the root with no wrapping element.
        /// </summary>
        [XmlElement("LogicalUnit")]
        public SignLayoutLogicalUnit[] LogicalUnit { get; set; }
    }

    public class SignLayoutLogicalUnit
    {
        [XmlAttribute]
        public int Address { get; set; }

        [XmlAttribute]
        public string Type { get; set; }

        [XmlElement("VirtualUnit")]
        public SignLayoutLogicalUnitVirtualUnit[] VirtualUnit { get; set; }
    }

    public class SignLayoutLogicalUnitVirtualUnit
    {
        [XmlAttribute]
        public string Type { get; set; }

        /// <summary>
        /// With no attribute of its own, this is read from a child element of the same name, and X
        /// and Y are read from that element's attributes.
        /// </summary>
        public SignLayoutPosition StartPosition { get; set; }

        public SignLayoutPosition EndPosition { get; set; }
    }

    public class SignLayoutPosition
    {
        [XmlAttribute]
        public int X { get; set; }

        [XmlAttribute]
        public int Y { get; set; }
    }
}
