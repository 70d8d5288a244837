/*
 * Builds an XML tree one element per value, appending children to a wrapped parent node. Each
 * typed Add method turns its value into invariant-culture text for AddValue, which writes null as
 * an empty element carrying the null attribute "y". AddNode returns a writer for a new child
 * element, so nested structures are written by chaining writers. The text layouts are the ones the
 * element reader parses.
 */
namespace Galdanor.Util
{
    using System;
    using System.Drawing;
    using System.Xml;
    using System.Drawing.Imaging;

    /// <summary>
    /// Base class for instances generating XML elements.
    /// </summary>
    internal class XmlElementWriter
    {
        private XmlNode m_Node;

        private void SetNullAttribute(XmlNode node)
        {
            // An existing null attribute is reused, so marking a node twice does not add a second
            // attribute.
            XmlAttribute nullAttribute = node.Attributes["null"];
            if (nullAttribute == null)
            {
                nullAttribute = Document.CreateAttribute("null");
                node.Attributes.Append(nullAttribute);
            }
            nullAttribute.InnerText = "y";
        }

        public XmlElementWriter(XmlNode node)
        {
            if (node == null) throw new ArgumentNullException("node");
            this.m_Node = node;
        }

        public void AddValue(string name, string value)
        {
            // The element is created through the owning document and appended before its content
            // is set; each call adds a new element even if the name repeats.
            XmlElement valueElement = Document.CreateElement(name);
            m_Node.AppendChild(valueElement);
            if (value == null)
            {
                SetNullAttribute(valueElement);
            }
            else
            {
                valueElement.InnerText = value;
            }
        }

        public void AddIntegerValue(string name, int value)
        {
            AddValue(name, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public void AddImageValue(string name, Image value, ImageFormat format)
        {
            if (value == null)
            {
                AddValue(name, null);
                return;
            }

            // Convert the .Net image to a string using base 64.
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                // The image is saved as PNG, and MemoryStream.ToArray still returns its bytes
                // after the stream is closed.
                value.Save(stream, ImageFormat.Png);
                stream.Close();
                string imageString = Convert.ToBase64String(stream.ToArray());

                // Create the XML element containing the image string.
                AddValue(name, imageString);
            }
        }

        public void AddPointValue(string name, Point point)
        {
            string stringValue = 
                point.X.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + 
                point.Y.ToString(System.Globalization.CultureInfo.InvariantCulture);
            AddValue(name, stringValue);
        }

        public void AddSizeValue(string name, Size size)
        {
            string stringValue = 
                size.Width.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + 
                size.Height.ToString(System.Globalization.CultureInfo.InvariantCulture);
            AddValue(name, stringValue);
        }

        public void AddColorValue(string name, Color color)
        {
            // Stored as the packed ARGB integer, so Color.Red is written as -65536.
            AddIntegerValue(name, color.ToArgb());
        }

        public void AddBoolValue(string name, bool boolvalue)
        {
            AddIntegerValue(name, boolvalue ? 1 : 0);
        }

        public void AddDateTimeValue(string name, System.DateTime time)
        {
            // The "o" round-trip pattern keeps full precision and, where set, the kind or offset
            // of the time.
            AddValue(name, time.ToString("o", System.Globalization.CultureInfo.InvariantCulture));
        }

        public XmlDocument Document
        {
            get
            {
                // Only an XmlDocument has no owner document, so when the writer wraps the document
                // itself the node is cast to it.
                return (m_Node.OwnerDocument != null) 
                    ? m_Node.OwnerDocument 
                    : (XmlDocument)m_Node;
            }
        }

        public XmlElementWriter AddNode(string name)
        {
            XmlElement node = Document.CreateElement(name);
            m_Node.AppendChild(node);
            return new XmlElementWriter(node);
        }
    }
}
