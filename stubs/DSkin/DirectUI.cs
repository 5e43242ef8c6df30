// Stand-in for the DSkin UI library, which can't be had here; written from the program's callers.
// Windowless (Dui) elements: drawn by the control that hosts them, hit-tested there, and raising
// MouseMove/MouseLeave/MouseClick on the element under the pointer and on each element that contains it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.Core;

namespace DSkin.DirectUI
{
    public enum TextEffects
    {
        None = 0,
        Shadow
    }

    public class DuiMouseEventArgs : MouseEventArgs
    {
        public DuiMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }
    }

    /// <summary>
    /// Marks a method of a browser's GlobalObject as callable from the page.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class JSFunctionAttribute : Attribute
    {
    }

    public delegate long jsNativeFunction(IntPtr es, long jsObject, long args, int argCount);

    public class DuiBaseControl
    {
        private Point location;
        private Size size = new Size(75, 23);
        private bool visible = true, enabled = true, autoSize;
        private string text = string.Empty;
        private Font font = Control.DefaultFont;
        private Color backColor = Color.Transparent, foreColor = Color.Black;
        private Image backgroundImage;
        private ImageLayout backgroundImageLayout = ImageLayout.Tile;
        private ContentAlignment textAlign = ContentAlignment.TopLeft;
        private Padding textInnerPadding;
        private DockStyle dock;

        internal DuiBaseControl ParentElement;
        internal Control HostControl;
        internal bool Hovered, Pressed;

        public DuiBaseControl()
        {
            Controls = new DuiControlCollection(this, null);
            Borders = new Borders(Invalidate);
        }

        public DuiControlCollection Controls { get; }
        public Borders Borders { get; }
        public string Name { get; set; } = string.Empty;
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public Cursor Cursor { get; set; }
        public Padding Margin { get; set; }

        public event EventHandler<DuiMouseEventArgs> MouseClick;
        public event EventHandler<DuiMouseEventArgs> MouseMove;
        public event EventHandler MouseLeave;

        public string Text { get { return text; } set { text = value ?? string.Empty; Changed(true); } }
        public Font Font { get { return font; } set { font = value; Changed(true); } }
        public bool AutoSize { get { return autoSize; } set { autoSize = value; Changed(true); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(false); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Changed(false); } }
        public Color BackColor { get { return backColor; } set { backColor = value; Changed(false); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Changed(false); } }
        public Image BackgroundImage { get { return backgroundImage; } set { backgroundImage = value; Changed(false); } }
        public ImageLayout BackgroundImageLayout { get { return backgroundImageLayout; } set { backgroundImageLayout = value; Changed(false); } }
        public ContentAlignment TextAlign { get { return textAlign; } set { textAlign = value; Changed(false); } }
        public Padding TextInnerPadding { get { return textInnerPadding; } set { textInnerPadding = value; Changed(true); } }
        public DockStyle Dock { get { return dock; } set { dock = value; Changed(false); } }

        public Point Location { get { return location; } set { location = value; Changed(false); } }
        public Size Size { get { return size; } set { size = value; Changed(false); } }
        public int Left { get { return location.X; } set { Location = new Point(value, location.Y); } }
        public int Top { get { return location.Y; } set { Location = new Point(location.X, value); } }
        public int Width { get { return size.Width; } set { Size = new Size(value, size.Height); } }
        public int Height { get { return size.Height; } set { Size = new Size(size.Width, value); } }
        internal Rectangle Bounds { get { return new Rectangle(location, size); } }

        private void Changed(bool textChanged)
        {
            if (textChanged && autoSize)
            {
                var measured = TextRenderer.MeasureText(text.Length == 0 ? " " : text, font, Size.Empty, TextFormatFlags.NoPadding);
                size = new Size(measured.Width + textInnerPadding.Horizontal, measured.Height + textInnerPadding.Vertical);
            }
            Invalidate();
        }

        /// <summary>
        /// Moves and sizes the element for its container's layout without a repaint.
        /// </summary>
        internal void Arrange(Rectangle bounds)
        {
            location = bounds.Location;
            size = bounds.Size;
        }

        internal void Invalidate()
        {
            var root = this;
            while (root.ParentElement != null) root = root.ParentElement;
            root.HostControl?.Invalidate();
        }

        internal void Paint(Graphics g, Rectangle r)
        {
            var state = g.Save();
            g.SetClip(r, System.Drawing.Drawing2D.CombineMode.Intersect);
            OnPaint(g, r);
            Controls.LayoutDock(r.Size);
            foreach (var child in Controls)
            {
                if (child.Visible) child.Paint(g, new Rectangle(r.X + child.Left, r.Y + child.Top, child.Width, child.Height));
            }
            Borders.Paint(g, r);
            g.Restore(state);
        }

        protected virtual void OnPaint(Graphics g, Rectangle r)
        {
            if (backColor.A > 0)
            {
                using (var brush = new SolidBrush(backColor)) g.FillRectangle(brush, r);
            }
            PaintContent(g, r);
        }

        protected void PaintContent(Graphics g, Rectangle r)
        {
            RenderHelper.DrawImage(g, backgroundImage, backgroundImageLayout, r);
            var p = textInnerPadding;
            RenderHelper.DrawText(g, text, font, new Rectangle(r.X + p.Left, r.Y + p.Top, r.Width - p.Horizontal, r.Height - p.Vertical), foreColor, textAlign);
        }

        internal void RaiseMouseClick(DuiMouseEventArgs e) { MouseClick?.Invoke(this, e); }
        internal void RaiseMouseMove(DuiMouseEventArgs e) { MouseMove?.Invoke(this, e); }
        internal void RaiseMouseLeave() { MouseLeave?.Invoke(this, EventArgs.Empty); }
    }

    public class DuiLabel : DuiBaseControl
    {
        public bool DesignModeCanResize { get; set; }
    }

    /// <summary>
    /// Colour-state button: BaseColor, or HoverColor/PressColor while the pointer is over it or pressed
    /// (an empty colour keeps BaseColor), with rounded corners and a border (drawn unless ShowBorder or
    /// ShowButtonBorder is off).
    /// </summary>
    public class DuiButton : DuiBaseControl
    {
        private Color baseColor = Color.Transparent, hoverColor = Color.Empty, pressColor = Color.Empty;
        private Color buttonBorderColor = Color.Gray;
        private bool isPureColor, showButtonBorder = true, showBorder = true;
        private int radius, buttonBorderWidth = 1;
        private RoundStyle roundStyle = RoundStyle.All;

        public DuiButton()
        {
            TextAlign = ContentAlignment.MiddleCenter;
        }

        public Color BaseColor { get { return baseColor; } set { baseColor = value; Invalidate(); } }
        public Color HoverColor { get { return hoverColor; } set { hoverColor = value; Invalidate(); } }
        public Color PressColor { get { return pressColor; } set { pressColor = value; Invalidate(); } }
        public bool IsPureColor { get { return isPureColor; } set { isPureColor = value; Invalidate(); } }
        public int Radius { get { return radius; } set { radius = value; Invalidate(); } }
        public RoundStyle RoundStyle { get { return roundStyle; } set { roundStyle = value; Invalidate(); } }
        public bool ShowButtonBorder { get { return showButtonBorder; } set { showButtonBorder = value; Invalidate(); } }
        public Color ButtonBorderColor { get { return buttonBorderColor; } set { buttonBorderColor = value; Invalidate(); } }
        public int ButtonBorderWidth { get { return buttonBorderWidth; } set { buttonBorderWidth = value; Invalidate(); } }
        public bool ShowBorder { get { return showBorder; } set { showBorder = value; Invalidate(); } }

        protected override void OnPaint(Graphics g, Rectangle r)
        {
            int corner = roundStyle == RoundStyle.None ? 0 : radius;
            if (isPureColor)
            {
                var color = baseColor;
                if (Enabled && Pressed && !pressColor.IsEmpty) color = pressColor;
                else if (Enabled && Hovered && !hoverColor.IsEmpty) color = hoverColor;
                RenderHelper.FillRound(g, r, corner, color);
            }
            else
            {
                RenderHelper.FillRound(g, r, corner, BackColor);
            }
            PaintContent(g, r);
            if (showBorder && showButtonBorder) RenderHelper.DrawRoundBorder(g, r, corner, buttonBorderColor, buttonBorderWidth);
        }
    }

    public class DuiControlCollection : IEnumerable<DuiBaseControl>
    {
        private readonly List<DuiBaseControl> items = new List<DuiBaseControl>();
        private readonly DuiBaseControl ownerElement;
        private readonly Control ownerControl;

        internal DuiControlCollection(DuiBaseControl ownerElement, Control ownerControl)
        {
            this.ownerElement = ownerElement;
            this.ownerControl = ownerControl;
        }

        public int Count { get { return items.Count; } }
        public DuiBaseControl this[int index] { get { return items[index]; } }
        public DuiBaseControl this[string name] { get { return items.Find(c => c.Name == name); } }

        public void Add(DuiBaseControl control)
        {
            control.ParentElement = ownerElement;
            control.HostControl = ownerControl;
            items.Add(control);
            Invalidate();
        }

        public void Remove(DuiBaseControl control)
        {
            if (control != null && items.Remove(control))
            {
                control.ParentElement = null;
                control.HostControl = null;
                Invalidate();
            }
        }

        public void Clear()
        {
            foreach (var control in items)
            {
                control.ParentElement = null;
                control.HostControl = null;
            }
            items.Clear();
            Invalidate();
        }

        private void Invalidate()
        {
            if (ownerElement != null) ownerElement.Invalidate();
            else ownerControl?.Invalidate();
        }

        /// <summary>
        /// Places the elements docked to the left side by side, each the container's full height.
        /// </summary>
        internal void LayoutDock(Size container)
        {
            int left = 0;
            foreach (var c in items)
            {
                if (!c.Visible || c.Dock != DockStyle.Left) continue;
                c.Arrange(new Rectangle(left, 0, c.Width, container.Height));
                left += c.Width;
            }
        }

        public IEnumerator<DuiBaseControl> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>
    /// Draws the Dui elements of a host control and turns the host's mouse events into element events.
    /// </summary>
    internal sealed class DuiHost
    {
        private readonly Control owner;
        private List<DuiBaseControl> hoverChain = new List<DuiBaseControl>();
        private List<DuiBaseControl> pressChain = new List<DuiBaseControl>();
        private System.Windows.Forms.ToolTip toolTip;
        private string shownTip;
        private Cursor ownerCursor;

        internal DuiHost(Control owner)
        {
            this.owner = owner;
            Controls = new DuiControlCollection(null, owner);
            Layout = () => Controls.LayoutDock(owner.ClientSize);
        }

        internal DuiControlCollection Controls { get; }

        /// <summary>
        /// Positions the elements before they are drawn or hit-tested.
        /// </summary>
        internal Action Layout { get; set; }

        internal void Paint(Graphics g)
        {
            Layout();
            foreach (var c in Controls)
            {
                if (c.Visible) c.Paint(g, c.Bounds);
            }
        }

        /// <summary>
        /// The enabled, visible elements under the point, outermost first.
        /// </summary>
        private List<DuiBaseControl> ChainAt(Point p)
        {
            Layout();
            var chain = new List<DuiBaseControl>();
            var elements = Controls;
            var origin = Point.Empty;
            while (true)
            {
                DuiBaseControl hit = null;
                for (int i = elements.Count - 1; i >= 0; i--)
                {
                    var c = elements[i];
                    if (c.Visible && new Rectangle(origin.X + c.Left, origin.Y + c.Top, c.Width, c.Height).Contains(p))
                    {
                        hit = c;
                        break;
                    }
                }
                if (hit == null || !hit.Enabled) return chain;
                chain.Add(hit);
                origin.Offset(hit.Location);
                hit.Controls.LayoutDock(hit.Size);
                elements = hit.Controls;
            }
        }

        private static DuiMouseEventArgs Args(MouseEventArgs e)
        {
            return new DuiMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }

        internal void MouseMove(MouseEventArgs e)
        {
            var chain = ChainAt(e.Location);
            SetHover(chain);
            var args = Args(e);
            for (int i = chain.Count - 1; i >= 0; i--) chain[i].RaiseMouseMove(args);

            Cursor cursor = null;
            string tip = null;
            for (int i = chain.Count - 1; i >= 0; i--)
            {
                if (cursor == null) cursor = chain[i].Cursor;
                if (string.IsNullOrEmpty(tip)) tip = chain[i].ToolTip;
            }
            SetCursor(cursor);
            SetToolTip(tip);
        }

        internal void MouseLeave()
        {
            SetHover(new List<DuiBaseControl>());
            SetCursor(null);
            SetToolTip(null);
        }

        internal void MouseDown(MouseEventArgs e)
        {
            pressChain = ChainAt(e.Location);
            foreach (var c in pressChain) c.Pressed = true;
            if (pressChain.Count > 0) owner.Invalidate();
        }

        internal void MouseUp(MouseEventArgs e)
        {
            var pressed = pressChain;
            pressChain = new List<DuiBaseControl>();
            foreach (var c in pressed) c.Pressed = false;
            if (pressed.Count == 0) return;
            owner.Invalidate();
            var chain = ChainAt(e.Location);
            var args = Args(e);
            for (int i = chain.Count - 1; i >= 0; i--)
            {
                if (pressed.Contains(chain[i])) chain[i].RaiseMouseClick(args);
            }
        }

        private void SetHover(List<DuiBaseControl> chain)
        {
            var left = hoverChain.FindAll(c => !chain.Contains(c));
            bool changed = left.Count > 0 || chain.Exists(c => !c.Hovered);
            hoverChain = chain;
            foreach (var c in chain) c.Hovered = true;
            for (int i = left.Count - 1; i >= 0; i--)
            {
                left[i].Hovered = false;
                left[i].RaiseMouseLeave();
            }
            if (changed) owner.Invalidate();
        }

        private void SetCursor(Cursor cursor)
        {
            if (cursor != null)
            {
                if (ownerCursor == null) ownerCursor = owner.Cursor;
                owner.Cursor = cursor;
            }
            else if (ownerCursor != null)
            {
                owner.Cursor = ownerCursor;
                ownerCursor = null;
            }
        }

        private void SetToolTip(string tip)
        {
            if (tip == shownTip) return;
            shownTip = tip;
            if (toolTip == null)
            {
                if (string.IsNullOrEmpty(tip)) return;
                toolTip = new System.Windows.Forms.ToolTip();
                owner.Disposed += (s, e) => toolTip.Dispose();
            }
            toolTip.SetToolTip(owner, tip);
        }
    }

    /// <summary>
    /// Scroll-bar object of a DSkin control: its style settings, and Value/Maximum read from the scroll
    /// position it stands for.
    /// </summary>
    public class DuiScrollBar
    {
        private readonly Func<int> value, maximum;
        private readonly Action changed;
        private Color backColor = Color.Transparent, scrollBarNormalColor = Color.FromArgb(50, 0, 0, 0);

        internal DuiScrollBar(Func<int> value, Func<int> maximum, Action changed)
        {
            this.value = value;
            this.maximum = maximum;
            this.changed = changed;
        }

        public int Value { get { return value(); } }
        public int Maximum { get { return maximum(); } }

        public Color BackColor { get { return backColor; } set { backColor = value; changed(); } }
        public Color ScrollBarNormalColor { get { return scrollBarNormalColor; } set { scrollBarNormalColor = value; changed(); } }
        public Color ScrollBarHoverColor { get; set; }
        public Color ScrollBarPressColor { get; set; }
        public Color ArrowNormalColor { get; set; }
        public Color ArrowHoverColor { get; set; }
        public Color ArrowPressColor { get; set; }
        public bool CanActive { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool ShowBorder { get; set; }
        public bool ShowArrow { get; set; }
        public bool Fillet { get; set; }
        public int Width { get; set; } = 12;
        public int ScrollBarPadding { get; set; }

        public event EventHandler<DuiMouseEventArgs> MouseMove;
        public event EventHandler MouseLeave;

        internal void RaiseMouseMove(DuiMouseEventArgs e) { MouseMove?.Invoke(this, e); }
        internal void RaiseMouseLeave() { MouseLeave?.Invoke(this, EventArgs.Empty); }
    }
}
