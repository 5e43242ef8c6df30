// Stand-in for the DSkin UI library, which can't be had here; written from the program's callers.
// Skinned controls derived from the Windows Forms ones: per-side borders and rounded frames painted,
// Dui elements hosted, colour-state buttons, text-box watermarks, auto-sizing labels, and scroll-bar
// objects that read the real scroll position. Purely cosmetic settings are kept only.
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.Core;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    /// <summary>
    /// Button painted in BaseColor (HoverColor/PressColor while hovered/pressed, an empty colour keeps
    /// BaseColor) when IsPureColor, else in BackColor; rounded by Radius, with its border and Dui elements.
    /// </summary>
    public class DSkinButton : Button
    {
        private readonly DuiHost dui;
        private bool hovered, pressed, isPureColor, showButtonBorder = true;
        private Color baseColor = Color.FromArgb(0, 122, 204), hoverColor = Color.Empty, pressColor = Color.Empty;
        private Color buttonBorderColor = Color.Gray;
        private int radius, buttonBorderWidth = 1;
        private Padding textInnerPadding;

        public DSkinButton()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            dui = new DuiHost(this);
            Borders = new Borders(Invalidate);
            BackColor = Color.Transparent;
        }

        public DuiControlCollection DUIControls { get { return dui.Controls; } }
        public Borders Borders { get; }
        public bool IsPureColor { get { return isPureColor; } set { isPureColor = value; Invalidate(); } }
        public Color BaseColor { get { return baseColor; } set { baseColor = value; Invalidate(); } }
        public Color HoverColor { get { return hoverColor; } set { hoverColor = value; Invalidate(); } }
        public Color PressColor { get { return pressColor; } set { pressColor = value; Invalidate(); } }
        public int Radius { get { return radius; } set { radius = value; Invalidate(); } }
        public bool ShowButtonBorder { get { return showButtonBorder; } set { showButtonBorder = value; Invalidate(); } }
        public Color ButtonBorderColor { get { return buttonBorderColor; } set { buttonBorderColor = value; Invalidate(); } }
        public int ButtonBorderWidth { get { return buttonBorderWidth; } set { buttonBorderWidth = value; Invalidate(); } }
        public Padding TextInnerPadding { get { return textInnerPadding; } set { textInnerPadding = value; Invalidate(); } }
        public Image NormalImage { get; set; }
        public Image HoverImage { get; set; }
        public Image PressedImage { get; set; }
        public bool AdaptImage { get; set; }
        public int TextPadding { get; set; }
        public int EffectValue { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (BackColor.A < 255 && Parent != null)
            {
                var state = e.Graphics.Save();
                e.Graphics.TranslateTransform(-Left, -Top);
                using (var pe = new PaintEventArgs(e.Graphics, Bounds)) InvokePaintBackground(Parent, pe);
                e.Graphics.Restore(state);
            }
            if (BackColor.A > 0)
            {
                using (var brush = new SolidBrush(BackColor)) e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var r = ClientRectangle;
            if (isPureColor)
            {
                var color = baseColor;
                if (Enabled && pressed && !pressColor.IsEmpty) color = pressColor;
                else if (Enabled && hovered && !hoverColor.IsEmpty) color = hoverColor;
                RenderHelper.FillRound(g, r, radius, color);
            }
            RenderHelper.DrawImage(g, BackgroundImage, BackgroundImageLayout, r);
            var p = textInnerPadding;
            RenderHelper.DrawText(g, Text, Font, new Rectangle(p.Left, p.Top, r.Width - p.Horizontal, r.Height - p.Vertical), ForeColor, TextAlign);
            dui.Paint(g);
            if (showButtonBorder) RenderHelper.DrawRoundBorder(g, r, radius, buttonBorderColor, buttonBorderWidth);
            Borders.Paint(g, r);
        }

        protected override void OnMouseEnter(EventArgs e) { hovered = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { hovered = false; Invalidate(); dui.MouseLeave(); base.OnMouseLeave(e); }
        protected override void OnMouseMove(MouseEventArgs e) { dui.MouseMove(e); base.OnMouseMove(e); }
        protected override void OnMouseDown(MouseEventArgs e) { pressed = true; Invalidate(); dui.MouseDown(e); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { pressed = false; Invalidate(); dui.MouseUp(e); base.OnMouseUp(e); }
    }

    public class DSkinPanel : Panel
    {
        public DSkinPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Borders = new Borders(Invalidate);
            DuiBackgroundRender = new BackgroundRender(Invalidate);
        }

        public Borders Borders { get; }
        public BackgroundRender DuiBackgroundRender { get; }
        public Image RightBottom { get; set; }
        public Padding SudokuPartitionWidth { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DuiBackgroundRender.Paint(e.Graphics, ClientRectangle);
            Borders.Paint(e.Graphics, ClientRectangle);
        }
    }

    /// <summary>
    /// Label that sizes itself to its text unless AutoSize is turned off, and draws its text itself.
    /// </summary>
    public class DSkinLabel : Label
    {
        public DSkinLabel()
        {
            AutoSize = true;
            Borders = new Borders(Invalidate);
        }

        public Borders Borders { get; }
        public Padding DMargin { get; set; }
        public Padding TextInnerPadding { get; set; }
        public int EffectValue { get; set; }

        /// <summary>
        /// Draws the text clipped to the label, also where a line is taller than the label; a label of
        /// fixed size wraps its text.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            var flags = AutoSize ? RenderHelper.TextFlags(TextAlign) : (RenderHelper.TextFlags(TextAlign) & ~TextFormatFlags.SingleLine) | TextFormatFlags.WordBreak;
            var r = new Rectangle(Padding.Left, Padding.Top, ClientSize.Width - Padding.Horizontal, ClientSize.Height - Padding.Vertical);
            TextRenderer.DrawText(e.Graphics, Text, Font, r, Enabled ? ForeColor : SystemColors.GrayText, flags);
            Borders.Paint(e.Graphics, ClientRectangle);
        }
    }

    public class DSkinPictureBox : PictureBox
    {
        public DSkinPictureBox()
        {
            DuiBackgroundRender = new BackgroundRender(Invalidate);
        }

        public BackgroundRender DuiBackgroundRender { get; }
        public Image[] Images { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DuiBackgroundRender.Paint(e.Graphics, ClientRectangle);
        }
    }

    /// <summary>
    /// Text box that shows WaterText while it is empty and draws its Dui elements and borders over itself.
    /// </summary>
    public class DSkinTextBox : TextBox
    {
        private const int WM_PAINT = 0x000F;
        private readonly DuiHost dui;
        private string waterText = string.Empty;
        private Font waterFont;
        private Point waterTextOffset;

        public DSkinTextBox()
        {
            dui = new DuiHost(this);
            Borders = new Borders(Invalidate);
            DuiBackgroundRender = new BackgroundRender(Invalidate);
        }

        public DuiControlCollection DUIControls { get { return dui.Controls; } }
        public Borders Borders { get; }
        public BackgroundRender DuiBackgroundRender { get; }
        public string WaterText { get { return waterText; } set { waterText = value ?? string.Empty; Invalidate(); } }
        public Font WaterFont { get { return waterFont ?? Font; } set { waterFont = value; Invalidate(); } }
        public Point WaterTextOffset { get { return waterTextOffset; } set { waterTextOffset = value; Invalidate(); } }
        public Color BorderColor { get; set; }
        public Color HoverBorderColor { get; set; }
        public Color FocusedBorderColor { get; set; }
        public Color TransparencyKey { get; set; }
        public bool BitmapCache { get; set; }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && IsHandleCreated)
            {
                using (var g = CreateGraphics()) PaintOverlay(g);
            }
        }

        private void PaintOverlay(Graphics g)
        {
            var r = ClientRectangle;
            if (TextLength == 0 && waterText.Length > 0)
            {
                var flags = TextFormatFlags.NoPadding | TextFormatFlags.SingleLine
                    | (TextAlign == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter : TextAlign == HorizontalAlignment.Right ? TextFormatFlags.Right : 0);
                TextRenderer.DrawText(g, waterText, WaterFont, new Rectangle(r.X + 1 + waterTextOffset.X, r.Y + waterTextOffset.Y, r.Width - 2, r.Height), SystemColors.GrayText, flags);
            }
            dui.Paint(g);
            DuiBackgroundRender.Paint(g, r);
            Borders.Paint(g, r);
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
        protected override void OnMouseLeave(EventArgs e) { dui.MouseLeave(); base.OnMouseLeave(e); }
        protected override void OnMouseMove(MouseEventArgs e) { dui.MouseMove(e); base.OnMouseMove(e); }
        protected override void OnMouseDown(MouseEventArgs e) { dui.MouseDown(e); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { dui.MouseUp(e); base.OnMouseUp(e); }
    }

    /// <summary>
    /// Flow panel whose VScrollBar/HScrollBar report the real scroll position: Value is the scroll value
    /// and Maximum the largest value the scroll can reach (0 while it does not scroll that way).
    /// </summary>
    public class DSkinFlowLayoutPanel : FlowLayoutPanel
    {
        public DSkinFlowLayoutPanel()
        {
            VScrollBar = new DuiScrollBar(() => VerticalScroll.Value, () => Reachable(VerticalScroll), () => { });
            HScrollBar = new DuiScrollBar(() => HorizontalScroll.Value, () => Reachable(HorizontalScroll), () => { });
        }

        public DuiScrollBar VScrollBar { get; }
        public DuiScrollBar HScrollBar { get; }
        public bool BitmapCache { get; set; }
        public Image RightBottom { get; set; }

        private static int Reachable(ScrollProperties scroll)
        {
            return scroll.Visible ? Math.Max(0, scroll.Maximum - scroll.LargeChange + 1) : 0;
        }
    }

    public class DSkinUserControl : UserControl
    {
        private readonly DuiHost dui;

        public DSkinUserControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            dui = new DuiHost(this);
            Borders = new Borders(Invalidate);
            DuiBackgroundRender = new BackgroundRender(Invalidate);
        }

        public DuiControlCollection DUIControls { get { return dui.Controls; } }
        public Borders Borders { get; }
        public BackgroundRender DuiBackgroundRender { get; }
        public bool BitmapCache { get; set; }

        /// <summary>
        /// Kept only, as on DSkinForm: the controls keep their designed pixel sizes.
        /// </summary>
        public new AutoScaleMode AutoScaleMode { get; set; }
        public Image RightBottom { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            dui.Paint(e.Graphics);
            DuiBackgroundRender.Paint(e.Graphics, ClientRectangle);
            Borders.Paint(e.Graphics, ClientRectangle);
        }

        protected override void OnMouseLeave(EventArgs e) { dui.MouseLeave(); base.OnMouseLeave(e); }
        protected override void OnMouseMove(MouseEventArgs e) { dui.MouseMove(e); base.OnMouseMove(e); }
        protected override void OnMouseDown(MouseEventArgs e) { dui.MouseDown(e); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { dui.MouseUp(e); base.OnMouseUp(e); }
    }

    /// <summary>
    /// Plain control that draws its Dui elements and borders.
    /// </summary>
    public class DSkinBaseControl : Control
    {
        private readonly DuiHost dui;

        public DSkinBaseControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            dui = new DuiHost(this);
            Borders = new Borders(Invalidate);
        }

        public DuiControlCollection DUIControls { get { return dui.Controls; } }
        public Borders Borders { get; }
        public Padding DMargin { get; set; }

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

    public class DSkinCheckBox : CheckBox
    {
        public Color CheckFlagColor { get; set; }
        public Color CheckFlagColorDisabled { get; set; }
        public Color CheckRectColor { get; set; }
        public Color CheckRectColorDisabled { get; set; }
        public Color CheckRectBackColorNormal { get; set; }
        public Color CheckRectBackColorHighLight { get; set; }
        public Color CheckRectBackColorPressed { get; set; }
        public Color CheckRectBackColorDisabled { get; set; }
        public Color TextColorDisabled { get; set; }
        public int CheckRectWidth { get; set; }
        public int InnerPaddingWidth { get; set; }
        public int InnerRectInflate { get; set; }
        public int SpaceBetweenCheckMarkAndText { get; set; }
        public TextRenderingHint TextRenderingHint { get; set; }
    }

    /// <summary>
    /// Progress bar (Value 0..Maximum, Maximum 100); its gradient, text and frame settings are kept only.
    /// </summary>
    public class DSkinProgressBar : ProgressBar
    {
        public DSkinProgressBar()
        {
            DuiBackgroundRender = new BackgroundRender(Invalidate);
        }

        public BackgroundRender DuiBackgroundRender { get; }
        public Color[] ForeColors { get; set; }
        public float ForeColorsAngle { get; set; }
        public bool IsDrawText { get; set; }
        public ContentAlignment TextAlign { get; set; }
        public TextEffects TextEffect { get; set; }
    }
}
