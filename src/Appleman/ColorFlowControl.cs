/*
 * Shows a palette as a horizontal strip of gradient bands, one per item, whose widths are
 * proportional to each item's step count, with a small color icon under each band's left edge and
 * one more icon at the right end that stands for item 0 again, so the palette reads as cyclic.
 * Each paint rebuilds a DrawMetrics layout and records the icon rectangles, which mouse
 * hit-testing later reads. A left-button drag on an icon edits a copy of the palette that is drawn
 * live and committed on mouse up; a right click throws the copy away. Editing methods and arrow
 * keys change the palette or selection directly and raise PaletteDataChanged or
 * SelectedIndexChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Globalization;

namespace Galdanor.Appleman
{
    class ColorFlowControl : UserControl
    {
        #region fields

        System.ComponentModel.IContainer components;
        /// <summary>
        /// The committed palette; editing methods change its items in place.
        /// </summary>
        FracPaletteData m_PaletteData = null;
        /// <summary>
        /// Created on the first Draw and overwritten on each paint, so between paints it describes
        /// the last layout drawn; mouse handlers map pixels to steps with it.
        /// </summary>
        DrawMetrics m_DrawMetrics = null;
        /// <summary>
        /// Preview palette while dragging: the same object as m_PaletteData on mouse down, replaced
        /// by a fresh copy on each move that changes a step count.
        /// </summary>
        FracPaletteData m_TrackPaletteData = null;
        int m_SelectedIndex = -1;

        /// <summary>
        /// -1 when idle, 0 while an icon is dragged with the left button.
        /// </summary>
        int m_TrackMode = -1;
        /// <summary>
        /// Index into DrawMetrics.ColorIcons, not into the items, so it can equal the item count
        /// when the wrap-around icon at the right end is dragged.
        /// </summary>
        int m_TrackIndex = -1;

        #endregion

        #region constructor & destructor

        public ColorFlowControl()
        {
            InitializeComponent();
            TabStop = true;
            // Double buffering avoids flicker, since every drag step repaints the whole strip.
            DoubleBuffered = true;
        }

        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region properties

        public FracPaletteData PaletteData
        {
            get
            {
                // During a drag, readers such as PaletteDataChanged handlers get the preview copy,
                // so they see the step counts as they are being dragged.
                if ((m_TrackMode == 0) && (m_TrackPaletteData != null))
                {
                    return m_TrackPaletteData;
                }
                return m_PaletteData;
            }
            set
            {
                m_PaletteData = value;
                // Any drag still running refers to the old palette, so it is dropped before the
                // new one is shown.
                AbortTracking();
                Invalidate();
                OnPaletteDataChanged(EventArgs.Empty);
            }
        }

        public int SelectedIndex
        {
            get
            {
                return m_SelectedIndex;
            }
            set
            {
                // Setting the same index again raises no event and does not repaint.
                if (m_SelectedIndex != value)
                {
                    m_SelectedIndex = value;
                    OnSelectedIndexChanged(EventArgs.Empty);
                    Invalidate();
                }
            }
        }

        public int PaletteItemCount
        {
            get
            {
                if (m_PaletteData == null)
                {
                    return 0;
                }
                return m_PaletteData.Items.Count;
            }
        }

        /// <summary>
        /// Get or set the color of the item with index SelectedIndex.
        /// If no item is selected, the get function returns Color.Black and
        /// the set function does nothing.
        /// </summary>
        public Color SelectedColor
        {
            get
            { // get color
                if ((m_SelectedIndex < 0) || (m_SelectedIndex >= PaletteItemCount))
                {
                    return Color.Black;
                }
                return m_PaletteData.Items[m_SelectedIndex].Color;
            }
            set
            { // set color
                if ((m_SelectedIndex < 0) || (m_SelectedIndex >= PaletteItemCount))
                {
                    return;
                }
                if (m_PaletteData.Items[m_SelectedIndex].Color == value)
                {
                    return;  // nothing changed
                }
                m_PaletteData.Items[m_SelectedIndex].Color = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Set or get the step count (the width) of the item with index SelectedIndex.
        /// If no item is selected, the get function returns 64 and
        /// the set function does nothing.
        /// </summary>
        public int SelectedSteps
        {
            get
            { // get step count
                if ((m_SelectedIndex < 0) || (m_SelectedIndex >= PaletteItemCount))
                {
                    return 64;
                }
                return m_PaletteData.Items[m_SelectedIndex].Count;
            }
            set
            { // set step count
                if ((m_SelectedIndex < 0) || (m_SelectedIndex >= PaletteItemCount))
                {
                    return;
                }
                if (m_PaletteData.Items[m_SelectedIndex].Count == value)
                {
                    return;  // nothing changed
                }
                m_PaletteData.Items[m_SelectedIndex].Count = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Returns the index of the icon whose horizontal center lies within maxDistance pixels of
        /// xp, or -1; minDistance starts at maxDistance + 1 so a distance equal to maxDistance
        /// still counts. On a tie the later icon wins when its center is right of xp. Example with
        /// maxDistance 9: centers 50 and 60, xp 55, both are 5 away; the icon at 60 has dif +5 and
        /// replaces the one at 50.
        /// </summary>
        public int FindNearestColorIcon(int xp, int maxDistance)
        {
            if (m_DrawMetrics == null) { return -1; }
            if (m_DrawMetrics.ColorIcons == null) { return -1; }
            int sum = m_DrawMetrics.ColorIcons.Count;
            int res = -1;
            int minDistance = maxDistance + 1;
            for (int i = 0; i < sum; i++)
            {
                Rectangle r = m_DrawMetrics.ColorIcons[i];
                int p = (r.Left + r.Right) / 2;
                int dif = p - xp;
                int dif2 = Math.Abs(dif);
                if (dif2 < minDistance)
                {
                    minDistance = dif2;
                    res = i;
                }
                else if (dif2 == minDistance)
                {
                    if (dif > 0)
                    {
                        res = i;
                    }
                }
            }
            return res;
        }

        #endregion

        #region painting
        void DrawColorBand(Graphics g, FracPaletteData pal, int x1, int x2,
          FracPaletteItem item, FracPaletteItem nextItem)
        { // gradient area between two color icons
            // The band fills y from ColorBandPos down ColorBandHeight pixels; the width is x2 - x1
            // + 1 because x2 is inclusive.
            Rectangle r = new Rectangle(x1, m_DrawMetrics.ColorBandPos, x2 - x1 + 1,
            m_DrawMetrics.ColorBandHeight);
            Rectangle r2 = r;
            // The brush rectangle is one pixel larger on each side than the filled one, so the
            // fill never reaches the brush's edge, where a LinearGradientBrush starts repeating
            // the gradient.
            r2.Inflate(1, 1); // set brush rectangle with 1 pixel of overlap
            using (Brush b = new LinearGradientBrush(r2,
            item.Color, nextItem.Color,
            LinearGradientMode.Horizontal))
            {
                g.FillRectangle(b, r);
            }
        }

        void DrawColorIcon(Graphics g, FracPaletteData pal, int x, int itemIndex)
        { // one color icon with a line to the color band
            FracPaletteItem item = pal.Items[itemIndex];
            // draw color icon
            Rectangle r = new Rectangle(x - 3, m_DrawMetrics.ColorIconPos, 7, 7);
            // Icons are added in drawing order, so their list index matches the item index, plus
            // one extra entry at the end for the wrap-around icon.
            m_DrawMetrics.ColorIcons.Add(r);
            using (Brush b = new SolidBrush(item.Color))
            {
                g.FillRectangle(b, r);
                g.DrawRectangle(Pens.Black, r);
                if (itemIndex == SelectedIndex)
                {
                    // The selection frame is 11 by 11, two pixels outside the icon; r is reused,
                    // so the line below then stops at the frame instead of the icon.
                    r = new Rectangle(x - 5, m_DrawMetrics.ColorIconPos - 2, 11, 11);
                    g.DrawRectangle(Pens.Black, r);
                }
                // add line
                Rectangle r2 = new Rectangle(x - 1, 0, 3, r.Top);
                g.FillRectangle(Brushes.Black, r2);
            }
        }

        void DrawStepCount(Graphics g, FracPaletteData pal, int x, int count)
        {
            string s = count.ToString(CultureInfo.CurrentCulture);
            SizeF sz = g.MeasureString(s, Font);
            // Centers the text on x; it is drawn in the icon row, so it appears between two icons.
            int x2 = (int)(x - sz.Width / 2);
            int y = m_DrawMetrics.ColorIconPos;
            g.DrawString(s, Font, Brushes.Black, x2, y);
        }

        void Draw(Graphics g, FracPaletteData pal)
        { // has to handle the cases where pal == null or pal.Items is empty
            if (pal == null) { return; }
            if (pal.Items.Count < 1) { return; }
            // Below 24 pixels the fixed offsets below leave no room to draw, so nothing is drawn
            // and m_DrawMetrics keeps its previous layout.
            if ((Width < 24) || (Height < 24)) { return; }
            if (m_DrawMetrics == null) { m_DrawMetrics = new DrawMetrics(); }
            // Layout from the bottom up: icons occupy the last 12 pixels, the band starts 4 pixels
            // from the top and ends 15 pixels above the bottom.
            m_DrawMetrics.ColorIconPos = Height - 12;
            m_DrawMetrics.ColorBandHeight = Height - 19;
            m_DrawMetrics.ColorBandPos = 4;
            m_DrawMetrics.XBorder = 5;
            // Leaves a 5 pixel border each side plus 2 pixels, so that a step position of SumSteps
            // still lands inside the control. Example: Width 212 gives 200 usable pixels.
            m_DrawMetrics.UsedControlWidth = Width - 2 * m_DrawMetrics.XBorder - 2;
            m_DrawMetrics.SumSteps = 0;
            // A new list each paint, so hit-testing only ever sees icons of the last drawn
            // palette.
            m_DrawMetrics.ColorIcons = new List<Rectangle>();
            // summation: count * sum should not overflow
            foreach (FracPaletteItem item in pal.Items)
            {
                m_DrawMetrics.SumSteps += item.Count;
            }
            int itemCount = pal.Items.Count;
            int x_step1 = 0;
            // Bands are drawn before icons so the icon lines lie on top of the bands.
            for (int itemIdx = 0; itemIdx < itemCount; itemIdx++)
            { // draw from left to right the gradient bands
                FracPaletteItem item1 = pal.Items[itemIdx];
                int x_step2 = x_step1 + item1.Count;
                int x1 = m_DrawMetrics.ComputeStepDrawPos(x_step1);
                int x2 = m_DrawMetrics.ComputeStepDrawPos(x_step2);
                bool isLastItem = (itemIdx + 1) >= itemCount;
                // The last band fades into item 0, the color of the wrap-around icon at the right
                // end.
                FracPaletteItem item2 = pal.Items[isLastItem ? 0 : itemIdx + 1];
                // x2 - 1 makes each band stop one pixel before the next one starts.
                DrawColorBand(g, pal, x1, x2 - 1, item1, item2);
                x_step1 = x_step2;
            }
            // second pass to draw color icons
            x_step1 = 0;
            for (int itemIdx = 0; itemIdx < itemCount; itemIdx++)
            { // draw from left to right the color icons
                FracPaletteItem item1 = pal.Items[itemIdx];
                int x_step2 = x_step1 + item1.Count;
                int x1 = m_DrawMetrics.ComputeStepDrawPos(x_step1);
                int x2 = m_DrawMetrics.ComputeStepDrawPos(x_step2);
                DrawColorIcon(g, pal, x1, itemIdx);
                DrawStepCount(g, pal, (x1 + x2) / 2, item1.Count);
                bool isLastItem = (itemIdx + 1) >= itemCount;
                if (isLastItem)
                {
                    DrawColorIcon(g, pal, x2, 0);
                }
                x_step1 = x_step2;
            }
        }

        void DrawTo(Graphics g)
        {
            // Draws the preview while any drag runs, otherwise the committed palette.
            if ((m_TrackMode >= 0) && (m_TrackPaletteData != null))
            {
                Draw(g, m_TrackPaletteData);
                return;
            }
            Draw(g, m_PaletteData);
        }

        /// <summary>
        /// Keeps each step count from 1 to 1000, so a band never vanishes and drag arithmetic stays
        /// bounded.
        /// </summary>
        static int LimitStepCount(int count)
        {
            if (count < 1) { return 1; }
            if (count > 1000) { return 1000; }
            return count;
        }

        /// <summary>
        /// Returns true only when a drag was actually running. The preview field is left as it is,
        /// but mode -1 makes PaletteData and DrawTo ignore it.
        /// </summary>
        bool AbortTracking()
        {
            if (m_TrackMode < 0) { return false; }
            m_TrackMode = -1;
            Capture = false;
            Invalidate();
            return true;
        }

        #endregion

        #region editing

        public void DeleteColor()
        {
            // At least two colors are kept.
            if (PaletteItemCount <= 2)
            {
                return;
            }
            int idx = SelectedIndex;
            if ((idx < 0) || (idx >= PaletteItemCount))
            {
                return;
            }
            m_PaletteData.Items.RemoveAt(idx);
            // The index value stays the same, so no SelectedIndexChanged is raised; it now denotes
            // the item that followed the deleted one, or one past the end when the last item was
            // removed, which the Selected accessors treat as no selection.
            SelectedIndex = idx;
            Invalidate();
            OnPaletteDataChanged(EventArgs.Empty);
        }

        public void InsertColor()
        {
            int maxCount = PaletteItemCount;
            // At most 50 items.
            if (maxCount >= 50)
            {
                return;
            }
            int idx = SelectedIndex;
            // idx == maxCount is allowed and appends; with no valid selection the new item is
            // appended too.
            if ((idx < 0) || (idx > maxCount))
            {
                idx = maxCount;
            }
            // The new white item gets 64 steps, the same value SelectedSteps returns when nothing
            // is selected, and is inserted before the selected item.
            m_PaletteData.Items.Insert(idx, new FracPaletteItem(
             Color.White, 64));
            SelectedIndex = idx;
            Invalidate();
            OnPaletteDataChanged(EventArgs.Empty);
        }

        public void ColorUp()
        {
            if (!IsValidIndex())
            {
                return;
            }
            // Steps cyclically: from item 0 it swaps with the last item. Only colors move, step
            // counts stay in place, and the selection follows the moved color.
            int idx2 = SelectedIndex - 1;
            if (idx2 < 0)
            {
                idx2 = PaletteItemCount - 1;
            }
            if (ExchangePaletteColors(SelectedIndex, idx2))
            {
                SelectedIndex = idx2;
            }
        }

        public void ColorDown()
        {
            if (!IsValidIndex())
            {
                return;
            }
            // Steps cyclically: from the last item it swaps with item 0.
            int idx2 = SelectedIndex + 1;
            if (idx2 >= PaletteItemCount)
            {
                idx2 = 0;
            }
            if (ExchangePaletteColors(SelectedIndex, idx2))
            {
                SelectedIndex = idx2;
            }
        }

        private bool IsValidIndex(int idx)
        {
            return (idx >= 0) && (idx < PaletteItemCount);
        }

        private bool IsValidIndex()
        {
            return IsValidIndex(SelectedIndex);
        }

        bool ExchangePaletteColors(int idx1, int idx2)
        {
            // Fails with fewer than two items, since then both indices are equal.
            if (!IsValidIndex(idx1) || !IsValidIndex(idx2) || (idx1 == idx2))
            {
                return false;
            }
            Color color = m_PaletteData.Items[idx2].Color;
            m_PaletteData.Items[idx2].Color = m_PaletteData.Items[idx1].Color;
            m_PaletteData.Items[idx1].Color = color;
            OnPaletteDataChanged(EventArgs.Empty);
            return true;
        }
        #endregion

        #region events

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Repaints so the focus rectangle appears or disappears.
            Invalidate();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // In the designer a plain red to blue gradient is shown instead of palette data.
            if (DesignMode)
            {
                Rectangle r = ClientRectangle;
                using (Brush b = new LinearGradientBrush(r,
                    Color.Red, Color.Blue,
                    LinearGradientMode.Horizontal))
                {
                    e.Graphics.FillRectangle(b, r);
                }
                return;
            }
            DrawTo(e.Graphics);
            if (Focused)
            {
                // Drawn after the palette so it stays visible on top.
                ControlPaint.DrawFocusRectangle(e.Graphics, ClientRectangle);
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Claims the arrow keys so they reach OnKeyDown instead of moving focus to another
            // control.
            if ((keyData == Keys.Left) || (keyData == Keys.Right))
            {
                return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {  // left button
                if (m_DrawMetrics == null)
                {
                    return;
                }
                if ((m_PaletteData != null) && (m_DrawMetrics.ColorIcons != null))
                {
                    // find a color icon near to the mouse x position
                    int idx = FindNearestColorIcon(e.X, 9);
                    if (idx >= 0)
                    {
                        // The wrap-around icon has index equal to the item count and selects item
                        // 0.
                        SelectedIndex = (idx < m_PaletteData.Items.Count) ? idx : 0;
                        m_TrackMode = 0;
                        m_TrackIndex = idx;
                        // Tracking starts on the committed palette itself; a copy is made only
                        // once a move changes a step count.
                        m_TrackPaletteData = m_PaletteData;
                        // Capture keeps mouse moves and the button release coming to this control
                        // even when the pointer leaves it.
                        Capture = true;
                        return;
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (AbortTracking())
                {
                    // Listeners are told because PaletteData now returns the committed palette
                    // instead of the preview.
                    OnPaletteDataChanged(EventArgs.Empty);
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if ((m_DrawMetrics == null) || (m_TrackMode != 0))
            { // only handle mouse move, if the left mouse button is pressed
                return;
            }
            // Converts the pointer x to a step on the scale of the last paint. Each move starts
            // again from m_PaletteData, not from the previous preview, so the result depends only
            // on the current pointer position.
            int xstep = m_DrawMetrics.ComputeDrawPosStep(e.X);
            // handle special case: last item = Item 0, i. e. cyclic palette
            int idx = m_TrackIndex;
            // The wrap-around icon: its index is one past the last item.
            if (m_TrackIndex >= m_PaletteData.Items.Count)
            {
                idx = 0;
            }
            if (idx == 0)
            {
                if (m_TrackIndex == 0)
                { // move the step of the first item
                    // The left edge of item 0 is always step 0, so moving the first icon right by
                    // xstep steps shrinks item 0 by that much. Example: Count 64, pointer at step
                    // 10 gives 54.
                    if (xstep != 0)
                    {
                        int newStepCount = LimitStepCount(m_PaletteData.Items[0].Count - xstep);
                        if (m_PaletteData.Items[0].Count != newStepCount)
                        {
                            m_TrackPaletteData = new FracPaletteData(m_PaletteData);
                            m_TrackPaletteData.Items[0].Count = newStepCount;
                            Invalidate();
                            OnPaletteDataChanged(EventArgs.Empty);
                        }
                    }
                }
                else
                {
                    // the movement has to be added to the last user item
                    int xd = xstep - m_DrawMetrics.SumSteps;
                    if (xd != 0)
                    {
                        int n = m_PaletteData.Items.Count - 1;
                        int newStepCount = LimitStepCount(m_PaletteData.Items[n].Count + xd);
                        if (m_PaletteData.Items[n].Count != newStepCount)
                        {
                            m_TrackPaletteData = new FracPaletteData(m_PaletteData);
                            m_TrackPaletteData.Items[n].Count = newStepCount;
                            Invalidate();
                            OnPaletteDataChanged(EventArgs.Empty);
                        }
                    }
                }
            }
            else
            {
                // move the border between two color areas. idx is the second one,
                // the color of which is selected by the color icon
                int idx1 = idx - 1;
                // idx is at least 1 here, so this branch is not reached.
                if (idx1 < 0)
                {
                    idx1 = m_PaletteData.Items.Count - 1;
                }
                int sum = 0;
                // Sums items 0 to idx - 2, the step where band idx1 starts; xstep minus that sum
                // is the new width of band idx1.
                for (int i = 0; i < idx - 1; i++)
                { // compute index of the rest of the steps
                    sum += m_PaletteData.Items[i].Count;
                }
                // The two bands share their combined width, so items further right do not move.
                int totalCount = m_PaletteData.Items[idx].Count + m_PaletteData.Items[idx1].Count;
                int nCount2 = LimitStepCount(xstep - sum);
                // Limiting both sides keeps both widths from 1 to 1000 while their total stays as
                // before. Example: counts 64, 64, 64, dragging icon 2 to step 100: sum 64, total
                // 128, nCount2 36, nCount1 92, so item 1 gets 36 and item 2 gets 92, placing icon
                // 2 at step 100.
                int nCount1 = LimitStepCount(totalCount - nCount2);
                nCount2 = totalCount - nCount1;
                // Since the total is unchanged, comparing one count is enough to detect a change.
                if (m_PaletteData.Items[idx].Count != nCount1)
                {
                    m_TrackPaletteData = new FracPaletteData(m_PaletteData);
                    m_TrackPaletteData.Items[idx1].Count = nCount2;
                    m_TrackPaletteData.Items[idx].Count = nCount1;
                    Invalidate();
                    OnPaletteDataChanged(EventArgs.Empty);
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_TrackMode < 0)
            {
                return;
            }
            // Commits the preview, which is still the committed palette itself when no move
            // changed anything.
            if ((m_TrackMode == 0) && (e.Button == MouseButtons.Left))
            { // stop tracking of the color icons
                m_PaletteData = m_TrackPaletteData;
                m_TrackPaletteData = null;
                m_TrackIndex = -1;
                OnPaletteDataChanged(EventArgs.Empty);
            }
            // Any other button also ends tracking, but without committing.
            m_TrackMode = -1;
            Capture = false;
            Invalidate();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Modifiers == Keys.None)
            {
                // Moves the selection cyclically. Example: with 4 items and item 0 selected, Left
                // selects item 3.
                if (e.KeyCode == Keys.Left)
                {  // Cursor left
                    int maxIdx = -1;
                    if ((m_PaletteData != null) && (m_PaletteData.Items != null))
                    {
                        maxIdx = m_PaletteData.Items.Count - 1;
                    }
                    int idx = SelectedIndex - 1;
                    if (idx < 0)
                    {
                        idx = maxIdx;
                    }
                    SelectedIndex = idx;
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Right)
                { // cursor right
                    int maxIdx = -1;
                    if ((m_PaletteData != null) && (m_PaletteData.Items != null))
                    {
                        maxIdx = m_PaletteData.Items.Count - 1;
                    }
                    int idx = SelectedIndex + 1;
                    // With no palette maxIdx is -1, so Right sets the index to 0.
                    if (idx > maxIdx)
                    {
                        idx = 0;
                    }
                    SelectedIndex = idx;
                    e.Handled = true;
                }
            }
            if (e.Handled)
            {
                return;
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Handles the changes of the index of the selected color item. If no
        /// item is selected, the index is -1.
        /// </summary>
        event System.EventHandler m_SelectedIndexChanged = null;


        public event System.EventHandler SelectedIndexChanged
        {
            add
            {
                m_SelectedIndexChanged += value;
            }
            remove
            {
                m_SelectedIndexChanged -= value;
            }
        }

        protected virtual void OnSelectedIndexChanged(System.EventArgs e)
        {
            if (m_SelectedIndexChanged != null) { m_SelectedIndexChanged(this, e); }
        }

        /// <summary>
        /// Handles all kinds of palette data changes, beside changing the selected index.
        /// </summary>
        event System.EventHandler m_PaletteDataChanged = null;


        public event System.EventHandler PaletteDataChanged
        {
            add
            {
                m_PaletteDataChanged += value;
            }
            remove
            {
                m_PaletteDataChanged -= value;
            }
        }

        protected virtual void OnPaletteDataChanged(System.EventArgs e)
        {
            // Repaints before raising the event so every palette change, including drag previews,
            // is shown.
            Invalidate();
            if (m_PaletteDataChanged != null) { m_PaletteDataChanged(this, e); }
        }

        #endregion

        #region DrawMetrics class
        class DrawMetrics
        {
            public int XBorder { get; set; }

            public int ColorBandPos { get; set; }

            public int ColorBandHeight { get; set; }

            public int UsedControlWidth { get; set; }

            public int SumSteps { get; set; }

            public int ColorIconPos { get; set; }

            /// <summary>
            /// Convert a step value (a value with range: 0..SumSteps) to
            /// a x draw position, drawing from left to right.
            /// </summary>
            public int ComputeStepDrawPos(int step)
            {
                // Rounds to the nearest pixel by adding half the divisor. Example: SumSteps 256,
                // UsedControlWidth 200, XBorder 5, step 64: (12800 + 128) / 256 = 50, plus 5 gives
                // 55.
                return ((step * UsedControlWidth + SumSteps / 2) / SumSteps) + XBorder;
            }

            public int ComputeDrawPosStep(int xpos)
            {
                // Reverse of ComputeStepDrawPos with the same rounding. Example with the same
                // metrics, xpos 55: (50 * 256 + 100) / 200 = 64. Positions left of XBorder give
                // negative results, since integer division truncates toward zero.
                return (((xpos - XBorder) * SumSteps + UsedControlWidth / 2) / UsedControlWidth);
            }

            /// <summary>
            /// Icon rectangles in drawing order, refilled by Draw and read by FindNearestColorIcon.
            /// </summary>
            public List<Rectangle> ColorIcons;

            public DrawMetrics()
            {
            }
        }
        #endregion
    }
}
