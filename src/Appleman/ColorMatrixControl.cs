/*
 * Displays a grid of color swatches that the user picks with the mouse or keyboard, and raises
 * separate events for moving the selection and for confirming a color. The constructor fills
 * m_Colors with a gray row and five hue rings of twelve each, 72 swatches in all. OnPaint lays the
 * list out row by row and stores the cell size in m_ItemSize, which OnMouseDown reuses to map a
 * click back to an index. Changing SelectedIndex repaints and raises SelectedIndexChanged, while a
 * click, Return or Space raises ColorSelected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Galdanor.Appleman
{
    public class ColorMatrixControl : UserControl
    {
        /// <summary>
        /// Appends twelve colors stepping around the hue circle from red through yellow, green,
        /// cyan, blue and magenta, built from three channel levels; with 255, 128, 0 the ring runs
        /// (255,0,128), (255,0,0), (255,128,0), (255,255,0) and on. Twelve matches the default
        /// m_ColorsPerLine, so each ring fills one row.
        /// </summary>
        void AddColorRing(int high, int med, int low)
        {
            m_Colors.Add(Color.FromArgb(high, low, med));
            m_Colors.Add(Color.FromArgb(high, low, low));
            m_Colors.Add(Color.FromArgb(high, med, low));
            m_Colors.Add(Color.FromArgb(high, high, low));
            m_Colors.Add(Color.FromArgb(med, high, low));
            m_Colors.Add(Color.FromArgb(low, high, low));
            m_Colors.Add(Color.FromArgb(low, high, med));
            m_Colors.Add(Color.FromArgb(low, high, high));
            m_Colors.Add(Color.FromArgb(low, med, high));
            m_Colors.Add(Color.FromArgb(low, low, high));
            m_Colors.Add(Color.FromArgb(med, low, high));
            m_Colors.Add(Color.FromArgb(high, low, high));
        }

        /// <summary>
        /// Swatch i is drawn in row i / m_ColorsPerLine and column i % m_ColorsPerLine.
        /// </summary>
        List<Color> m_Colors;
        /// <summary>
        /// Kept within 1..100 by the ColorsPerLine setter.
        /// </summary>
        int m_ColorsPerLine = 12;
        /// <summary>
        /// Cell size including the gap, recomputed on every paint; the 10x10 start value only
        /// matters for clicks before the first paint.
        /// </summary>
        Size m_ItemSize;
        /// <summary>
        /// Pixels at the right and bottom of each cell left unpainted as a gap between swatches;
        /// clicks in this gap select nothing.
        /// </summary>
        int m_InnerBorderSize = 4;
        /// <summary>
        /// Starts at 0, so the first swatch is selected initially; out-of-range values make
        /// SelectedColor fall back to black.
        /// </summary>
        int m_SelectedIndex;

        public ColorMatrixControl()
        {
            InitializeComponent();

            // TabStop lets the control take focus for keyboard navigation; double buffering keeps
            // the full repaint on every selection change from flickering.
            TabStop = true;
            DoubleBuffered = true;
            m_Colors = new List<Color>();

            // First row: twelve grays from black to white, with finer steps of 16 in the light
            // range.
            m_Colors.Add(Color.Black); 
            m_Colors.Add(Color.FromArgb(32,32,32));
            m_Colors.Add(Color.FromArgb(64, 64, 64));
            m_Colors.Add(Color.FromArgb(96, 96, 96));
            m_Colors.Add(Color.FromArgb(128, 128, 128)); 
            m_Colors.Add(Color.FromArgb(160, 160, 160));
            m_Colors.Add(Color.FromArgb(176, 176, 176));
            m_Colors.Add(Color.FromArgb(192, 192, 192));
            m_Colors.Add(Color.FromArgb(208, 208, 208));
            m_Colors.Add(Color.FromArgb(224, 224, 224));
            m_Colors.Add(Color.FromArgb(240,240,240));
            m_Colors.Add(Color.White);

            // Five rings from pale to dark, giving 12 + 5 * 12 = 72 colors, six rows at twelve per
            // line.
            AddColorRing(255, 224, 192);
            AddColorRing(255, 192, 128);
            AddColorRing(255, 128, 0);
            AddColorRing(128, 64, 0);
            AddColorRing(64, 32, 0);

            m_ItemSize = new Size(10, 10);
        }

        /// <summary>
        /// Returns the list itself, so callers can edit it in place; changes show on the next
        /// paint, and SelectedColor checks the index against the current list.
        /// </summary>
        public List<Color> Colors 
        {
            get { return m_Colors;}
            set { m_Colors = value;} 
        }

        public int SelectedIndex
        {
            get { return m_SelectedIndex; }
            // Assigning the current value again does nothing, so the repaint and
            // SelectedIndexChanged happen only on a real change; the value is not range checked
            // here.
            set
            {
                if (m_SelectedIndex == value)
                    return;
                m_SelectedIndex = value;
                OnSelectedIndexChanged(EventArgs.Empty);
            }
        }

        public int ColorsPerLine
        {
            get { return m_ColorsPerLine; }
            // Out-of-range values are clamped rather than rejected, e.g. 0 becomes 1 and 250
            // becomes 100; no repaint is requested here.
            set
            {
                m_ColorsPerLine = value;
                if (m_ColorsPerLine < 1)
                    m_ColorsPerLine = 1;
                if (m_ColorsPerLine > 100)
                    m_ColorsPerLine = 100;
            }
        }

        public Color SelectedColor
        {
            get
            {
                if (IsValidColorIndex() == false)
                    return Color.Black;
                else
                    return m_Colors[SelectedIndex];
            }
        }

        bool IsValidColorIndex(int idx)
        {
            return idx >= 0 && idx < m_Colors.Count;
        }

        bool IsValidColorIndex()
        {
            return IsValidColorIndex(m_SelectedIndex);
        }

        /// <summary>
        /// Claims Return, Space and the arrow keys so they reach OnKeyDown instead of being used
        /// for dialog navigation. keyData carries modifier flags, so only the plain keys match;
        /// Shift+Left goes to the base handling.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            switch(keyData)
            {
                case Keys.Return:
                    return true;
                case Keys.Space:
                    return true;
                case Keys.Left:
                    return true;
                case Keys.Right:
                    return true;
                case Keys.Up:
                    return true;
                case Keys.Down:
                    return true;
            };
            return base.IsInputKey(keyData);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Removes the 2-pixel margin that OnPaint leaves at the top and left.
            int xc = e.X - 2;
            int yc = e.Y - 2;

            if (xc < 0 || yc < 0)
                return;

            // xi and yi are column and row, xb and yb the offset inside that cell. With 20-pixel
            // cells and a 4-pixel gap, a click at x=47 gives xc=45, xi=2, xb=5, inside the
            // 16-pixel swatch.
            int xi = xc / m_ItemSize.Width;
            int xb = xc - xi * m_ItemSize.Width;
            int yi = yc / m_ItemSize.Height;
            int yb = yc - yi * m_ItemSize.Height;

            if (xb >= m_ItemSize.Width - m_InnerBorderSize ||
                yb >= m_ItemSize.Height - m_InnerBorderSize)
                return;

            // Row-major index; empty cells after the last color are ignored. SelectedIndexChanged
            // fires only if the index changed, but ColorSelected fires on every hit.
            int index = yi * m_ColorsPerLine + xi;
            if(index < m_Colors.Count)
            {
                SelectedIndex = index;
                OnColorSelected(EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Cells fill the client area inside the 2-pixel margins; one gap is added back because
            // the last column needs no trailing gap: Width 244, gap 4 and 12 per line give (244 -
            // 4 + 4) / 12 = 20.
            int boxWidth = (Width - 4 + m_InnerBorderSize) / m_ColorsPerLine;
            // Ceiling division: 72 colors at 12 per line give 6 rows, 73 would give 7.
            int linesCount = (m_Colors.Count + m_ColorsPerLine - 1) / m_ColorsPerLine;
            int boxHeight = (Height - 4 + m_InnerBorderSize) / linesCount;
            // Stored so OnMouseDown hit-tests with the same geometry that was drawn.
            m_ItemSize = new Size(boxWidth, boxHeight);

            for (int i = 0; i < m_Colors.Count; i++)
            {
                int y = i / m_ColorsPerLine;
                int x = i - y * m_ColorsPerLine;

                int boxX = 2 + x * boxWidth;
                int boxY = 2 + y * boxHeight;

                Rectangle boxBounds = new Rectangle(boxX, boxY, boxWidth - m_InnerBorderSize, boxHeight - m_InnerBorderSize);
                using (Brush brush = new SolidBrush(m_Colors[i]))
                {
                    e.Graphics.FillRectangle(brush, boxBounds);
                }

                // The selected swatch gets a sunken border, all others an etched one.
                if (i == m_SelectedIndex)
                {
                    ControlPaint.DrawBorder3D(e.Graphics, boxBounds, Border3DStyle.Sunken);
                }
                else
                {
                    ControlPaint.DrawBorder3D(e.Graphics, boxBounds, Border3DStyle.Etched);
                }
            }

            // OnEnter and OnLeave invalidate the control, so this focus rectangle appears and
            // disappears with focus.
            if (Focused)
            {
                ControlPaint.DrawFocusRectangle(e.Graphics, ClientRectangle);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Only unmodified keys are handled. Left and Right move through the linear index and
            // so wrap across row ends, e.g. Right from 11 goes to 12, the start of row two; Up and
            // Down move one whole row. A move that would leave the list falls through to the base
            // class unhandled.
            if (e.Handled == false && e.Modifiers == Keys.None)
            {
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
                {
                    // Return or Space confirms the selection only while it points into the list.
                    if (IsValidColorIndex())
                    {
                        OnColorSelected(EventArgs.Empty);
                        e.Handled = true;
                        return;
                    }
                }
                else if (e.KeyCode == Keys.Left)
                {
                    int idx = m_SelectedIndex - 1;
                    if (IsValidColorIndex(idx))
                    {
                        SelectedIndex = idx;
                        e.Handled = true;
                        return;
                    }
                }
                else if (e.KeyCode == Keys.Right)
                {
                    int idx = m_SelectedIndex + 1;
                    if (IsValidColorIndex(idx))
                    {
                        SelectedIndex = idx;
                        e.Handled = true;
                        return;
                    }
                }
                else if (e.KeyCode == Keys.Up)
                {
                    int idx = m_SelectedIndex - m_ColorsPerLine;
                    if (IsValidColorIndex(idx))
                    {
                        SelectedIndex = idx;
                        e.Handled = true;
                        return;
                    }
                }
                else if (e.KeyCode == Keys.Down)
                {
                    int idx = m_SelectedIndex + m_ColorsPerLine;
                    if (IsValidColorIndex(idx))
                    {
                        SelectedIndex = idx;
                        e.Handled = true;
                        return;
                    }
                }
            }
            base.OnKeyDown(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Repaints so OnPaint adds or removes the focus rectangle.
            Invalidate();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            Invalidate();
        }


        /// <summary>
        /// Backing delegate for SelectedIndexChanged, exposed through explicit add and remove
        /// accessors.
        /// </summary>
        event EventHandler m_SelectedIndexChanged;
        public event EventHandler SelectedIndexChanged
        {
            add { m_SelectedIndexChanged += value; }
            remove { m_SelectedIndexChanged -= value; }
        }

        /// <summary>
        /// Repaints first so the new selection is drawn, then notifies subscribers; reached through
        /// the SelectedIndex setter, so clicks and arrow keys both trigger it.
        /// </summary>
        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            Invalidate();

            if (m_SelectedIndexChanged != null)
                m_SelectedIndexChanged(this, e);
        }

        event EventHandler m_ColorSelected;
        public event EventHandler ColorSelected
        {
            add { m_ColorSelected += value; }
            remove { m_ColorSelected -= value; }
        }

        /// <summary>
        /// Raised by a click on a swatch or by Return and Space, even when the selection did not
        /// change.
        /// </summary>
        protected virtual void OnColorSelected(EventArgs e)
        {
            if (m_ColorSelected != null)
                m_ColorSelected(this, e);
        }      
            
        protected override void Dispose(bool disposing)
        {         
            // Releases the component container created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        private System.ComponentModel.IContainer components = null;
    }
}
