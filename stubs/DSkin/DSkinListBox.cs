// Stand-in for the DSkin UI library, which can't be had here; written from the program's callers.
// DSkinListBox: a vertical stack of Dui rows that scrolls (wheel or scroll-bar drag), with per-row hover
// and click. DSkinTabBar: a horizontal strip of auto-sized Dui tabs, shifted by ListTop.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.Core;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    /// <summary>
    /// The list's inner surface; only its frame settings are used.
    /// </summary>
    public class DuiListSurface
    {
        internal DuiListSurface(Action changed)
        {
            BackgroundRender = new BackgroundRender(changed);
        }

        public BackgroundRender BackgroundRender { get; }
    }

    public class DSkinListBox : Control, ISupportInitialize
    {
        private readonly DuiHost dui;
        private int scroll, scrollBarWidth = 12, dragOffset;
        private bool dragging, overBar;

        public DSkinListBox()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            dui = new DuiHost(this);
            dui.Layout = Arrange;
            InnerScrollBar = new DuiScrollBar(() => scroll, () => ScrollRange, Invalidate);
            InnerDuiControl = new DuiListSurface(Invalidate);
        }

        public DuiControlCollection Items { get { return dui.Controls; } }
        public DuiScrollBar InnerScrollBar { get; }
        public DuiListSurface InnerDuiControl { get; }
        public int ScrollBarWidth { get { return scrollBarWidth; } set { scrollBarWidth = value; Invalidate(); } }

        /// <summary>
        /// Scroll offset in pixels.
        /// </summary>
        public double Value { get { return scroll; } set { scroll = (int)value; Arrange(); Invalidate(); } }

        public void LayoutContent()
        {
            Arrange();
            Invalidate();
        }

        public void BeginInit() { }
        public void EndInit() { }

        private int ContentHeight
        {
            get
            {
                int height = 0;
                foreach (var item in Items)
                {
                    if (item.Visible) height += item.Margin.Vertical + item.Height;
                }
                return height;
            }
        }

        private int ScrollRange { get { return Math.Max(0, ContentHeight - ClientSize.Height); } }

        private void Arrange()
        {
            scroll = Math.Max(0, Math.Min(scroll, ScrollRange));
            int y = -scroll;
            foreach (var item in Items)
            {
                if (!item.Visible) continue;
                item.Arrange(new Rectangle(item.Margin.Left, y + item.Margin.Top, item.Width, item.Height));
                y += item.Margin.Vertical + item.Height;
            }
        }

        private Rectangle BarBounds { get { return new Rectangle(ClientSize.Width - scrollBarWidth, 0, scrollBarWidth, ClientSize.Height); } }

        private Rectangle ThumbBounds
        {
            get
            {
                var bar = BarBounds;
                int content = Math.Max(1, ContentHeight);
                int height = Math.Max(20, bar.Height * bar.Height / content);
                int range = ScrollRange;
                int top = range == 0 ? 0 : scroll * (bar.Height - height) / range;
                return new Rectangle(bar.X + 2, top, Math.Max(1, bar.Width - 4), height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            dui.Paint(e.Graphics);
            if (ScrollRange > 0)
            {
                using (var brush = new SolidBrush(InnerScrollBar.BackColor)) e.Graphics.FillRectangle(brush, BarBounds);
                RenderHelper.FillRound(e.Graphics, ThumbBounds, InnerScrollBar.Fillet ? scrollBarWidth : 0, InnerScrollBar.ScrollBarNormalColor);
            }
            InnerDuiControl.BackgroundRender.Paint(e.Graphics, ClientRectangle);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Value = scroll - e.Delta / 120 * 40;
            dui.MouseMove(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (ScrollRange > 0 && BarBounds.Contains(e.Location))
            {
                var thumb = ThumbBounds;
                dragging = true;
                dragOffset = thumb.Contains(e.Location) ? e.Y - thumb.Top : thumb.Height / 2;
                DragTo(e.Y);
                return;
            }
            dui.MouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
            {
                DragTo(e.Y);
                return;
            }
            bool inBar = ScrollRange > 0 && BarBounds.Contains(e.Location);
            if (inBar)
            {
                InnerScrollBar.RaiseMouseMove(new DuiMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
            }
            else if (overBar)
            {
                InnerScrollBar.RaiseMouseLeave();
            }
            overBar = inBar;
            dui.MouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dragging)
            {
                dragging = false;
                return;
            }
            dui.MouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (overBar) InnerScrollBar.RaiseMouseLeave();
            overBar = false;
            dui.MouseLeave();
        }

        private void DragTo(int y)
        {
            int track = ClientSize.Height - ThumbBounds.Height;
            if (track > 0) Value = (double)(y - dragOffset) * ScrollRange / track;
        }
    }

    /// <summary>
    /// A tab of DSkinTabBar: no frame; the selected one is marked through its Borders.
    /// </summary>
    public class DSkinTabItem : DuiButton
    {
        public DSkinTabItem()
        {
            ShowButtonBorder = false;
        }
    }

    public class DSkinTabBar : Control
    {
        private readonly DuiHost dui;
        private int listTop;

        public DSkinTabBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            dui = new DuiHost(this);
            dui.Layout = Arrange;
            Borders = new Borders(Invalidate);
        }

        public DuiControlCollection Items { get { return dui.Controls; } }
        public Borders Borders { get; }
        public Orientation Orientation { get; set; }
        public bool EnabledLayoutContent { get; set; }

        /// <summary>
        /// Offset of the strip; negative values scroll the tabs to the left.
        /// </summary>
        public int ListTop { get { return listTop; } set { listTop = value; Invalidate(); } }

        private void Arrange()
        {
            int x = listTop;
            foreach (var item in Items)
            {
                if (!item.Visible) continue;
                x += item.Margin.Left;
                item.Arrange(new Rectangle(x, item.Margin.Top, item.Width, item.Height));
                x += item.Width + item.Margin.Right;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            dui.Paint(e.Graphics);
            Borders.Paint(e.Graphics, ClientRectangle);
        }

        protected override void OnMouseLeave(EventArgs e) { dui.MouseLeave(); base.OnMouseLeave(e); }
        protected override void OnMouseMove(MouseEventArgs e) { dui.MouseMove(e); base.OnMouseMove(e); }
        protected override void OnMouseDown(MouseEventArgs e) { dui.MouseDown(e); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { dui.MouseUp(e); base.OnMouseUp(e); }
    }
}
