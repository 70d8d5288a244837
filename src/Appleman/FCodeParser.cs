/*
 * Reads and writes a one-line text code describing a view as tagged sections: [R] a coordinate
 * rectangle, [D] a depth limit, [P] palette entries and [B] a background color. The static
 * CreateCode overloads build each section, and the seven-argument overload joins them with spaces.
 * An instance's Parse resets all fields and fills them from whichever sections appear, and the Has
 * properties report which were present. The code can come from a string, the first line of a file,
 * or clipboard and drag-and-drop data, where text wins over a dropped file. Malformed input raises
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Drawing;

namespace Galdanor.Appleman
{
    internal class FCodeParser
    {
        /// <summary>
        /// Returns the Text format, or null when the data is null or carries no text; the content
        /// is not checked to be a valid code.
        /// </summary>
        public static string ExtractFcodeString(IDataObject data)
        {
            if (data == null)
                return null;
            if (data.GetDataPresent(DataFormats.Text) == false)
                return null;
            return data.GetData(DataFormats.Text) as string;
        }

        public static string ExtractFcodeFileName(IDataObject data)
        {
            if (data == null)
                return null;
            if (data.GetDataPresent(DataFormats.FileDrop) == false)
                return null;

            // Only the first dropped file is considered.
            IEnumerable<string> files = data.GetData(DataFormats.FileDrop) as IEnumerable<string>;
            if (files == null)
                return null;

            string fileName = files.First();
            if (String.IsNullOrEmpty(fileName))
                return null;

            string extension = Path.GetExtension(fileName);
            const string fcodeExtension = ".fcode";

            // Case-insensitive, so "view.FCODE" is returned as is, without checking that the file
            // exists.
            if (String.Compare(fcodeExtension, extension, true, CultureInfo.InvariantCulture) == 0)
            {
                return fileName;
            }
            else
            {
                // try to append the .fcode file extension 
                fileName += fcodeExtension;
                // For any other name, e.g. "view.txt", the path "view.txt.fcode" is returned only
                // if that file exists.
                if (File.Exists(fileName))
                {
                    return fileName;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Any text counts as acceptable, since the code is only validated when parsed.
        /// </summary>
        public static bool AcceptDropData(IDataObject data)
        {
            if (ExtractFcodeString(data) != null)
                return true;
            if (ExtractFcodeFileName(data) != null)
                return true;
            return false;
        }

        public static void HandleDragEnter(DragEventArgs e)
        {
            // Prefers Copy, then Move, then Link among the effects the source allows; an exception
            // while inspecting the data rejects the drop instead of escaping into the drag
            // handling.
            try
            {
                if (AcceptDropData(e.Data))
                {
                    if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
                    {
                        e.Effect = DragDropEffects.Copy;
                    }
                    else if ((e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
                    {
                        e.Effect = DragDropEffects.Move;
                    }
                    else if ((e.AllowedEffect & DragDropEffects.Link) == DragDropEffects.Link)
                    {
                        e.Effect = DragDropEffects.Link;
                    }
                    else
                    {
                        e.Effect = e.AllowedEffect;
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            catch
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Only the first line is read, so the code must fit on one line; an empty file yields
        /// null.
        /// </summary>
        public static string ReadFcodeFile(string fileName)
        {
            string line = null;

            using (TextReader tr = new StreamReader(fileName))
            {
                line = tr.ReadLine();
            }
            return line;
        }


        /// <summary>
        /// Results of the last Parse, reset at its start so sections missing from a code keep their
        /// absent values.
        /// </summary>
        private double m_Left;
        private double m_Right;
        private double m_Top;
        private double m_Bottom;
        private int m_MaxDeep;
        private FracPaletteData m_Palette;
        private Color m_BackColor;

        /// <summary>
        /// Reads chars hex digits from startpos, most significant first: "1f4" gives 1*256 + 15*16
        /// + 4 = 500. Both letter cases are accepted and any other character throws; the caller
        /// must keep the range inside the string.
        /// </summary>
        static int ParseHex(string str, int startpos, int chars)
        {
            int value = 0;
            for (int i = 0; i < chars; i++)
            {
                char ch = str[startpos + i];

                int dig = 0;
                if (ch >= '0' && ch <= '9')
                {
                    dig = ch - '0';
                }
                else if (ch >= 'a' && ch <= 'f')
                {
                    dig = ch - 'a' + 10;
                }
                else if (ch >= 'A' && ch <= 'F')
                {
                    dig = ch - 'A' + 10;
                }
                else
                {
                    throw new Exception("Ungültige Hex-Ziffer \"" + ch + "\".");
                }

                value = (value << 4) | dig;
            }
            return value;
        }

        /// <summary>
        /// Writes the low chars*4 bits as lowercase hex, padding with zeros and dropping higher
        /// digits: FormHex(500, 3) is "1f4", FormHex(5, 2) is "05", FormHex(4096, 3) is "000".
        /// </summary>
        static string FormHex(int value, int chars)
        {
            string result = "";
            for (int i = 0; i < chars; i++)
            {
                int dig = value & 15;
                value = value >> 4;
                char ch;
                if (dig < 10)
                {
                    ch = (char)('0' + dig);
                }
                else 
                {
                    ch = (char)('a' + dig - 10);
                }
                result = ch + result;
            }
            return result;
        }

        /// <summary>
        /// Round-trip format with invariant culture, so parsing returns the same doubles under any
        /// locale, and no number contains the commas that ParsePositionRectangle splits on.
        /// </summary>
        public static string CreateCode(double left, double right, double top, double bottom)
        {
            return "[R]" + 
                   left.ToString("r", CultureInfo.InvariantCulture) +
                   ", " + right.ToString("r", CultureInfo.InvariantCulture) +
                   ", " + top.ToString("r", CultureInfo.InvariantCulture) +
                   ", " + bottom.ToString("r", CultureInfo.InvariantCulture);
        }

        public static string CreateCode(int maxDeep)
        {
            return "[D]" + maxDeep.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Each item becomes nine hex digits with no separators: two each for red, green and blue,
        /// then three for the count, so only counts up to 4095 fit.
        /// </summary>
        public static string CreateCode(FracPaletteData pal)
        {
            StringBuilder result = new StringBuilder();
            result.Append("[P]");

            int itemsCount = pal.Items.Count;
            for (int i = 0; i < itemsCount; i++)
            {
                FracPaletteItem item = pal.Items[i];
                result.Append(FormHex(item.Color.R,2));
                result.Append(FormHex(item.Color.G,2));
                result.Append(FormHex(item.Color.B,2));
                result.Append(FormHex(item.Count,3));
            }

            return result.ToString();
        }

        /// <summary>
        /// Alpha is not written, so a parsed background color is always opaque.
        /// </summary>
        public static string CreateCode(Color backColor)
        {
            return "[B]" + FormHex(backColor.R, 2) + FormHex(backColor.G, 2) + FormHex(backColor.B, 2);
        }

        /// <summary>
        /// For example "[R]-2, 1, -1.5, 1.5 [D]500 [P]ff000000a [B]000000", where "ff000000a" is
        /// red with count 10.
        /// </summary>
        public static string CreateCode(double left, double right, double top, double bottom, int maxDeep, FracPaletteData pal, Color backColor)
        {
            return CreateCode(left, right, top, bottom) + " " +
                   CreateCode(maxDeep) + " " +
                   CreateCode(pal) + " " +
                   CreateCode(backColor);
        }

        public bool HasPosition 
        {
            get
            {
                // Parse zeroes the bounds and an accepted [R] section requires left < right, so
                // any nonzero bound means a rectangle was read.
                return m_Left != 0 || m_Right != 0 || m_Top != 0 || m_Bottom != 0;
            }
        }

        public double Left 
        {
            get { return m_Left; }
        }

        public double Right 
        {
            get { return m_Right; }
        }

        public double Top
        {
            get { return m_Top; }
        }

        public double Bottom
        {
            get { return m_Bottom; }
        }

        public bool HasMaxDeep
        {
            // ParseMaxDeep clamps to at least 1, so zero remains only when no [D] section was
            // present.
            get { return m_MaxDeep > 0; }
        }

        public int MaxDeep
        {
            get { return m_MaxDeep; }
        }

        public FracPaletteData PaletteData 
        {
            get { return m_Palette; }
        }

        public bool HasPaletteData
        {
            // Null until a [P] section is parsed.
            get { return m_Palette != null; }
        }

        public bool HasBackColor
        {
            // Parse starts from Color.Transparent with alpha 0 and ParseBackColor stores an opaque
            // color, so the alpha test tells whether a [B] section was read.
            get { return m_BackColor.A > 127; }
        }

        public Color BackColor 
        {
            get { return m_BackColor; }
        }

        void ParsePositionRectangle(string param)
        {            
            // Expects exactly four comma-separated invariant numbers in the order CreateCode
            // writes them: left, right, top, bottom.
            string[] parts = param.Split(new char[]{','});
            if (parts.Length != 4)
            {
                throw new Exception("Ungültiger Code - Fehlerhafte Positionsangabe (4 Zahlen werden benötigt).");
            }

            m_Left = Double.Parse(parts[0].Trim(), CultureInfo.InvariantCulture);
            m_Right = Double.Parse(parts[1].Trim(), CultureInfo.InvariantCulture);
            m_Top = Double.Parse(parts[2].Trim(), CultureInfo.InvariantCulture);
            m_Bottom = Double.Parse(parts[3].Trim(), CultureInfo.InvariantCulture);
          
            // Equal bounds are rejected too, since the area would be empty; Double.Parse above
            // throws its own exception on malformed numbers.
            if (m_Left >= m_Right)
            {
                throw new Exception("Ungültiger Code - Fehlerhafte Positionsangabe (linke Position ist größer als rechte Position).");
            }

            if (m_Top >= m_Bottom)
            {
                throw new Exception("Ungültiger Code - Fehlerhafte Positionsangabe (obere Position ist größer als untere Position).");
            }
        }

        void ParseMaxDeep(string param)
        {
            // Parses with the current culture; the result is clamped to 1..1000000, so 0 becomes
            // 1.
            m_MaxDeep = int.Parse(param);
            if (m_MaxDeep < 1)
                m_MaxDeep = 1;
            if (m_MaxDeep > 1000000)
                m_MaxDeep = 1000000;
        }

        void ParsePaletteData(string param)
        {
            List<FracPaletteItem> paletteItems = new List<FracPaletteItem>();
            // Integer division: trailing characters short of a full nine-digit record are ignored,
            // and fewer than nine characters throw.
            int count = param.Length / 9;
            if(count < 1)
            {
                throw new Exception("Fehlerhafte Länge der Farbdaten.");
            }

            for (int i = 0; i < count; i++)
            {
                int startpos = i * 9;
                int r = ParseHex(param, startpos, 2);
                int g = ParseHex(param, startpos + 2, 2);
                int b = ParseHex(param, startpos + 4, 2);
                int cnt = ParseHex(param, startpos + 6, 3);
                // Counts are clamped to 1..1000, so "000" becomes 1 and "fff" becomes 1000.
                if (cnt < 1)
                    cnt = 1;
                if (cnt > 1000)
                    cnt = 1000;
               
                FracPaletteItem item = new FracPaletteItem(Color.FromArgb(r,g,b), cnt);
                paletteItems.Add(item);
            }

            m_Palette = new FracPaletteData(paletteItems);
        }

        void ParseBackColor(string param)
        {
            param = param.Trim();
            // Needs exactly six hex digits after trimming.
            if (param.Length != 6)
            {
                throw new Exception("Fehlerhafte Hintergrundfarbe.");
            }

            int r = ParseHex(param, 0, 2);
            int g = ParseHex(param, 2, 2);
            int b = ParseHex(param, 4, 2);
            m_BackColor = Color.FromArgb(r, g, b);
        }

        public void ParseFile(string fileName)
        {
            string fcode = ReadFcodeFile(fileName);
            // An empty file throws here; a missing file throws from the reader.
            if (fcode == null)
            {
                throw new InvalidDataException("Die Datei enthält keinen gültigen Code.");
            }

            Parse(fcode);
        }

        public void Parse(string code)
        {
            // Every field is reset so the result reflects only this code.
            m_Left = 0;
            m_Right = 0;
            m_Top = 0;
            m_Bottom = 0;
            m_Palette = null;
            m_MaxDeep = 0;
            m_BackColor = Color.Transparent;

            // An optional "Code:" prefix is dropped, matched case-insensitively.
            if (code.Length >= 5 && String.Compare(code.Substring(0, 5), "Code:", true) == 0)
            {
                code = code.Substring(5).Trim();
            }

            // Each piece after a '[' must start with a tag letter and ']'; unknown tag letters are
            // skipped, and a repeated tag overwrites the earlier value.
            string[] parts = code.Split(new char[] { '[' });
            foreach (string part in parts)
            {
                // Empty pieces, such as the one before a leading '[', are skipped; non-empty text
                // before the first '[' fails the tag check.
                if (String.IsNullOrEmpty(part))
                    continue;
                if (part.Length < 2 || part[1] != ']')
                {
                    throw new Exception("Ungültige Codeabschnittsmarkierung");
                }
                char c = part[0];
                // Trimming removes the spaces CreateCode puts between sections.
                string param = part.Substring(2).Trim();
                if(c == 'R')
                {
                    ParsePositionRectangle(param);
                }
                else if(c == 'D')
                {
                    ParseMaxDeep(param);
                }
                else if (c == 'P')
                {
                    ParsePaletteData(param);
                }
                else if(c == 'B')
                {
                    ParseBackColor(param);
                }

            }
        }

        /// <summary>
        /// If the IDataObject contains F-Code data this function parses that data and returns true.
        /// If the IDataObject does not contain F-Code data it will return false.
        /// </summary>
        /// <param name="data">IDataObject</param>
        /// <returns>bool</returns>
        public bool Parse(IDataObject data)
        {
            // Text takes precedence over a dropped file; parse exceptions propagate to the caller.
            string code = ExtractFcodeString(data);
            if (code != null)
            {
                Parse(code);
                return true;
            }

            string fileName = ExtractFcodeFileName(data);
            if (fileName != null)
            {
                ParseFile(fileName);
                return true;
            }

            // no data to parse -> return false
            return false;
        }
    }
}
