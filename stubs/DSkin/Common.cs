// Stand-in for the DSkin UI library, which can't be had here; written from the program's callers.
// Shared enums, the per-side border and rounded-frame helpers, and the drawing helpers the controls use.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DSkin
{
    public enum TextShowModes
    {
        None = 0
    }
}

namespace DSkin.Common
{
    public enum RoundStyle
    {
        None = 0,
        All
    }

    /// <summary>
    /// Per-side border of a control or Dui element. Every side is 1 px wide and transparent until set.
    /// </summary>
    public class Borders
    {
        private readonly Action changed;
        private int topWidth = 1, bottomWidth = 1, leftWidth = 1, rightWidth = 1;
        private Color topColor = Color.Transparent, bottomColor = Color.Transparent, leftColor = Color.Transparent, rightColor = Color.Transparent;

        internal Borders(Action changed)
        {
            this.changed = changed;
        }

        public int TopWidth { get { return topWidth; } set { topWidth = value; changed(); } }
        public int BottomWidth { get { return bottomWidth; } set { bottomWidth = value; changed(); } }
        public int LeftWidth { get { return leftWidth; } set { leftWidth = value; changed(); } }
        public int RightWidth { get { return rightWidth; } set { rightWidth = value; changed(); } }
        public Color TopColor { get { return topColor; } set { topColor = value; changed(); } }
        public Color BottomColor { get { return bottomColor; } set { bottomColor = value; changed(); } }
        public Color LeftColor { get { return leftColor; } set { leftColor = value; changed(); } }
        public Color RightColor { get { return rightColor; } set { rightColor = value; changed(); } }

        public int AllWidth
        {
            get { return topWidth; }
            set { topWidth = bottomWidth = leftWidth = rightWidth = value; changed(); }
        }

        public Color AllColor
        {
            get { return topColor; }
            set { topColor = bottomColor = leftColor = rightColor = value; changed(); }
        }

        internal void Paint(Graphics g, Rectangle r)
        {
            Fill(g, topColor, r.X, r.Y, r.Width, topWidth);
            Fill(g, bottomColor, r.X, r.Bottom - bottomWidth, r.Width, bottomWidth);
            Fill(g, leftColor, r.X, r.Y, leftWidth, r.Height);
            Fill(g, rightColor, r.Right - rightWidth, r.Y, rightWidth, r.Height);
        }

        private static void Fill(Graphics g, Color color, int x, int y, int width, int height)
        {
            if (width <= 0 || height <= 0 || color.A == 0) return;
            using (var brush = new SolidBrush(color))
            {
                g.FillRectangle(brush, x, y, width, height);
            }
        }
    }

    /// <summary>
    /// Rounded frame drawn around a control when RenderBorders is on.
    /// </summary>
    public class BackgroundRender
    {
        private readonly Action changed;
        private Color borderColor = Color.Gray;
        private int borderWidth = 1, radius;
        private bool renderBorders;

        internal BackgroundRender(Action changed)
        {
            this.changed = changed;
        }

        public Color BorderColor { get { return borderColor; } set { borderColor = value; changed(); } }
        public int BorderWidth { get { return borderWidth; } set { borderWidth = value; changed(); } }
        public int Radius { get { return radius; } set { radius = value; changed(); } }
        public bool RenderBorders { get { return renderBorders; } set { renderBorders = value; changed(); } }

        internal void Paint(Graphics g, Rectangle r)
        {
            if (renderBorders) Core.RenderHelper.DrawRoundBorder(g, r, radius, borderColor, borderWidth);
        }
    }
}

namespace DSkin.Core
{
    /// <summary>
    /// Drawing helpers shared by the controls and Dui elements.
    /// </summary>
    public static class RenderHelper
    {
        internal static GraphicsPath RoundPath(Rectangle r, int radius)
        {
            var path = new GraphicsPath();
            int d = Math.Min(radius, Math.Min(r.Width, r.Height));
            if (d <= 1)
            {
                path.AddRectangle(r);
                return path;
            }
            path.AddArc(r.X, r.Y, d, d, 180, 90);
            path.AddArc(r.Right - d, r.Y, d, d, 270, 90);
            path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
            path.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }

        internal static void FillRound(Graphics g, Rectangle r, int radius, Color color)
        {
            if (color.A == 0 || r.Width <= 0 || r.Height <= 0) return;
            using (var brush = new SolidBrush(color))
            using (var path = RoundPath(r, radius))
            {
                var mode = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillPath(brush, path);
                g.SmoothingMode = mode;
            }
        }

        internal static void DrawRoundBorder(Graphics g, Rectangle r, int radius, Color color, int width)
        {
            if (color.A == 0 || width <= 0) return;
            var inner = new Rectangle(r.X + width / 2, r.Y + width / 2, r.Width - width, r.Height - width);
            if (inner.Width <= 0 || inner.Height <= 0) return;
            using (var pen = new Pen(color, width))
            using (var path = RoundPath(inner, radius))
            {
                var mode = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawPath(pen, path);
                g.SmoothingMode = mode;
            }
        }

        internal static void DrawImage(Graphics g, Image image, ImageLayout layout, Rectangle r)
        {
            if (image == null) return;
            switch (layout)
            {
                case ImageLayout.None:
                    g.DrawImage(image, r.X, r.Y, image.Width, image.Height);
                    break;
                case ImageLayout.Center:
                    g.DrawImage(image, r.X + (r.Width - image.Width) / 2, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
                    break;
                case ImageLayout.Stretch:
                    g.DrawImage(image, r);
                    break;
                case ImageLayout.Zoom:
                    float scale = Math.Min((float)r.Width / image.Width, (float)r.Height / image.Height);
                    int w = (int)(image.Width * scale), h = (int)(image.Height * scale);
                    g.DrawImage(image, r.X + (r.Width - w) / 2, r.Y + (r.Height - h) / 2, w, h);
                    break;
                default:
                    using (var brush = new TextureBrush(image))
                    {
                        brush.TranslateTransform(r.X, r.Y);
                        g.FillRectangle(brush, r);
                    }
                    break;
            }
        }

        internal static void DrawText(Graphics g, string text, Font font, Rectangle r, Color color, ContentAlignment align)
        {
            if (string.IsNullOrEmpty(text) || color.A == 0) return;
            TextRenderer.DrawText(g, text, font, r, color, TextFlags(align) | TextFormatFlags.PreserveGraphicsClipping);
        }

        internal static TextFormatFlags TextFlags(ContentAlignment align)
        {
            var flags = TextFormatFlags.SingleLine | TextFormatFlags.NoPadding;
            switch (align)
            {
                case ContentAlignment.TopCenter: case ContentAlignment.MiddleCenter: case ContentAlignment.BottomCenter:
                    flags |= TextFormatFlags.HorizontalCenter; break;
                case ContentAlignment.TopRight: case ContentAlignment.MiddleRight: case ContentAlignment.BottomRight:
                    flags |= TextFormatFlags.Right; break;
            }
            switch (align)
            {
                case ContentAlignment.MiddleLeft: case ContentAlignment.MiddleCenter: case ContentAlignment.MiddleRight:
                    flags |= TextFormatFlags.VerticalCenter; break;
                case ContentAlignment.BottomLeft: case ContentAlignment.BottomCenter: case ContentAlignment.BottomRight:
                    flags |= TextFormatFlags.Bottom; break;
            }
            return flags;
        }
    }
}
