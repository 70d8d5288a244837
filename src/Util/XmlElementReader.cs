/*
 * Reads typed values out of an XML tree in the layout the element writer produces, one wrapper per
 * node. Named getters find the first child with that name and parse its text; a missing required
 * child throws, while an optional one yields a default. Elements carrying the null marker read as
 * null, and each typed getter turns that into its own empty value such as 0, Point.Empty or
 * DateTime.MinValue. Numbers are parsed with the invariant culture to match how they are written.
 */
namespace Galdanor.Util
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Xml;

    internal class XmlElementReader
    {
        private XmlNode m_Node;

        /// <summary>
        /// Built on first access and then cached, so children added to the node afterwards are not
        /// seen.
        /// </summary>
        private List<XmlElementReader> m_SubItems;

        public XmlElementReader(XmlNode node)
        {
            if (node == null) throw new ArgumentNullException("node");

            this.m_Node = node;
        }

        public string Name
        {
            get { return m_Node.Name; }
        }

        public List<XmlElementReader> SubItems
        {
            get 
            {
                if (m_SubItems == null)
                {
                    m_SubItems = new List<XmlElementReader>();
                    // Every child node is wrapped, including text and comment nodes, whose names
                    // begin with '#' and so do not match ordinary element names.
                    foreach (XmlNode subNode in m_Node.ChildNodes)
                    {
                        m_SubItems.Add(new XmlElementReader(subNode));
                    }
                }
                return m_SubItems;
            }
        }

        private static bool IsNullNode(XmlNode node)
        {
            if (node == null)
            {
                return true;
            }

            XmlAttribute nullAttribute = node.Attributes["null"];

            if (nullAttribute == null)
            {
                return false;
            }

            string nullString = nullAttribute.InnerText;
            // Only the exact value "y", as written by the writer, marks null; any other value or
            // no attribute means the node has content.
            return (nullString == "y");
        }
        
        public bool IsNull
        {
            get
            {
                return IsNullNode(m_Node);
            }
        }

        public XmlElementReader GetItem(string name, bool required)
        {
            // Returns the first match in document order; later siblings with the same name are
            // never reached.
            foreach (XmlElementReader item in SubItems)
            {
                if (item.Name == name)
                {
                    return item;
                }
            }
            // With required false the caller gets null and must check it; the typed getters below
            // turn it into their default.
            if (!required) return null;
            throw new Exception("Missing data element " + name + ".");
        }

        public XmlElementReader GetItem(string name)
        {
            return GetItem(name, true);
        }

        public string GetString()
        {
            // A null-marked element yields null rather than its empty inner text, which keeps null
            // apart from an empty string.
            return IsNull ? null : m_Node.InnerText;
        }

        public string GetString(string name)
        {
            return GetString(name, true);
        }

        public string GetString(string name, bool required)
        {
            return GetString(name, required, null);
        }

        public string GetString(string name, bool required, string defaultValue)
        {
            XmlElementReader subItem = GetItem(name, required);
            if (subItem == null) return defaultValue;
            return subItem.GetString();
        }

        public int GetInteger()
        {
            string text = GetString();
            // Null reads as 0; text that is not a whole number, such as "1.5", makes Parse throw a
            // FormatException.
            if (text == null) return 0;
            return Int32.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
        }

        public int GetInteger(string name)
        {
            return GetInteger(name, true);
        }

        public int GetInteger(string name, bool required)
        {
            return GetInteger(name, required, 0);
        }

        public int GetInteger(string name, bool required, int defaultValue)
        {
            XmlElementReader subItem = GetItem(name, required);
            if (subItem == null) return defaultValue;
            return subItem.GetInteger();
        }

        public bool GetBool()
        {
            // Any nonzero value is true, so both "1" and "-3" read as true.
            return GetInteger() != 0;
        }

        public bool GetBool(string name)
        {
            return GetBool(name, true);
        }

        public bool GetBool(string name, bool required)
        {
            // A missing optional element falls back to 0 and so reads as false.
            return GetInteger(name, required) != 0;
        }

        public bool GetBool(string name, bool required, bool defaultValue)
        {
            return GetInteger(name, required, defaultValue ? 1 : 0) != 0;
        }

        public Image GetImage()
        {
            string imageString = GetString();

            if (imageString == null) return null;

            // Decodes the base 64 text back to the bytes the writer encoded; malformed text makes
            // FromBase64String throw.
            byte[] blockOfBytes = Convert.FromBase64String(imageString);

            // GDI+ needs the source stream of Image.FromStream to stay open while the image is in
            // use, so the stream is left to the image and not disposed here.
            System.IO.MemoryStream stream = new System.IO.MemoryStream(blockOfBytes, 0, blockOfBytes.Length);
            return Image.FromStream(stream, true);
        }

        public Image GetImage(string name)
        {
            return GetImage(name, true);
        }

        public Image GetImage(string name, bool required)
        {
            XmlElementReader subItem = GetItem(name, required);
            if (subItem == null) return null;
            return subItem.GetImage();
        }

        /// <summary>
        /// Creates a color from an element.
        /// </summary>
        /// <returns>The color value from the element.</returns>
        public Color GetColor()
        {
            // The integer is the packed ARGB value, so -65536 becomes an opaque red.
            return Color.FromArgb(GetInteger());
        }

        public Color GetColor(string name)
        {
            return GetColor(name, true);
        }

        public Color GetColor(string name, bool required)
        {
            XmlElementReader itemElement = GetItem(name, required);
            if (itemElement == null)
            {
                // A missing optional element gives Color.Transparent, while a null-marked one goes
                // through GetInteger and gives FromArgb(0).
                return Color.Transparent;
            }
            return itemElement.GetColor();
        }

        public Point GetPoint()
        {
            string text = GetString();
            if (text == null) return Point.Empty;
            // Text "3,-4" gives Point(3, -4); parts after the second are ignored, so "1,2,9" gives
            // Point(1, 2), and spaces around a number are accepted by Int32.Parse.
            string[] numbers = text.Split(',');
            if (numbers.Length < 2)
            {
                throw new FormatException("Invalid point format, expected x,y.");
            }
            int x = Int32.Parse(numbers[0], System.Globalization.CultureInfo.InvariantCulture); 
            int y = Int32.Parse(numbers[1], System.Globalization.CultureInfo.InvariantCulture);
            
            return new Point(x, y);
        }

        public Point GetPoint(string name)
        {
            return GetPoint(name, true);
        }

        public Point GetPoint(string name, bool required)
        {
            XmlElementReader subItem = GetItem(name, required);
            if (subItem == null) return Point.Empty;
            return subItem.GetPoint();
        }

        public Size GetSize()
        {
            string text = GetString();
            if (text == null) return Size.Empty;
            // Parsed the same way as a point: "640,480" gives a Size of width 640 and height 480.
            string[] numbers = text.Split(',');
            if (numbers.Length < 2)
            {
                throw new FormatException("Invalid Size format, expected x,y.");
            }
            int x = Int32.Parse(numbers[0], System.Globalization.CultureInfo.InvariantCulture); 
            int y = Int32.Parse(numbers[1], System.Globalization.CultureInfo.InvariantCulture);

            return new Size(x, y);
        }

        public Size GetSize(string name)
        {
            return GetSize(name, true);
        }

        public Size GetSize(string name, bool required)
        {
            XmlElementReader subItem = GetItem(name, required);
            if (subItem == null) return Size.Empty;
            return subItem.GetSize();
        }

        public DateTime GetDateTime()
        {
            string text = GetString();
            if (text == null) return DateTime.MinValue;

            // The "o" round-trip pattern matches what the writer emits, so text in any other
            // layout makes ParseExact throw.
            return DateTime.ParseExact(text, "o", System.Globalization.CultureInfo.InvariantCulture);
        }

        public DateTime GetDateTime(string name)
        {
            return GetDateTime(name, true);
        }

        public DateTime GetDateTime(string name, bool required)
        {
            XmlElementReader subItem = GetItem(name, required);
            if (subItem == null) return DateTime.MinValue;
            return subItem.GetDateTime();
        }
    }
}
