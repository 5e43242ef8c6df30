// Stand-in for the DSkin UI library, which can't be had here; written from the program's callers.
// A label whose Text is HTML, drawn for the subset the program writes: <div> blocks with the style
// properties font-size (pt/px), font-weight, text-align and margin-top, and <span> colours given as a
// color attribute or a style; text wraps at the label's width.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DSkin.Controls
{
    public class DSkinHtmlLabel : Label
    {
        private static readonly Regex Tokens = new Regex(@"<(/?)(\w+)([^>]*)>|([^<]+)");
        private static readonly Regex Attribute = new Regex(@"(\w+)\s*=\s*""([^""]*)""");
        private static readonly Regex Spaces = new Regex(@"\s+");
        private static readonly Regex Declaration = new Regex(@"([\w-]+)\s*:\s*([^;]+)");

        public DSkinHtmlLabel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public string BaseStylesheet { get; set; }

        private class Style
        {
            public float Size;
            public bool Bold;
            public Color Color;
            public HorizontalAlignment Align;
            public int MarginTop;
            public Style Copy() { return (Style)MemberwiseClone(); }
        }

        private class Run
        {
            public string Text;
            public Font Font;
            public Color Color;
        }

        private class Block
        {
            public HorizontalAlignment Align;
            public int MarginTop;
            public List<Run> Runs = new List<Run>();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var fonts = new List<Font>();
            try
            {
                int y = 0;
                foreach (var block in Parse(fonts))
                {
                    y += block.MarginTop;
                    y = PaintBlock(e.Graphics, block, y);
                }
            }
            finally
            {
                foreach (var font in fonts) font.Dispose();
            }
        }

        private List<Block> Parse(List<Font> fonts)
        {
            var blocks = new List<Block>();
            var styles = new Stack<Style>();
            styles.Push(new Style { Size = Font.SizeInPoints, Bold = Font.Bold, Color = ForeColor, Align = HorizontalAlignment.Left });
            Block block = null;
            foreach (Match m in Tokens.Matches(Text ?? string.Empty))
            {
                if (m.Groups[4].Success)
                {
                    if (block == null && string.IsNullOrWhiteSpace(m.Groups[4].Value)) continue;
                    if (block == null) blocks.Add(block = new Block { Align = styles.Peek().Align });
                    var style = styles.Peek();
                    var font = new Font(Font.FontFamily, style.Size, style.Bold ? FontStyle.Bold : FontStyle.Regular);
                    fonts.Add(font);
                    block.Runs.Add(new Run { Text = Spaces.Replace(WebUtility.HtmlDecode(m.Groups[4].Value), " "), Font = font, Color = style.Color });
                    continue;
                }
                string tag = m.Groups[2].Value.ToLowerInvariant();
                if (tag == "br")
                {
                    blocks.Add(block = new Block { Align = styles.Peek().Align });
                    continue;
                }
                if (tag != "div" && tag != "span" && tag != "p") continue;
                if (m.Groups[1].Value == "/")
                {
                    if (styles.Count > 1) styles.Pop();
                    if (tag != "span") block = null;
                    continue;
                }
                var next = styles.Peek().Copy();
                next.MarginTop = 0;
                Apply(next, m.Groups[3].Value);
                styles.Push(next);
                if (tag != "span") blocks.Add(block = new Block { Align = next.Align, MarginTop = next.MarginTop });
            }
            return blocks;
        }

        private static void Apply(Style style, string attributes)
        {
            foreach (Match a in Attribute.Matches(attributes))
            {
                string name = a.Groups[1].Value.ToLowerInvariant();
                if (name == "color") style.Color = ParseColor(a.Groups[2].Value, style.Color);
                if (name != "style") continue;
                foreach (Match d in Declaration.Matches(a.Groups[2].Value))
                {
                    string value = d.Groups[2].Value.Trim().ToLowerInvariant();
                    switch (d.Groups[1].Value.ToLowerInvariant())
                    {
                        case "color": style.Color = ParseColor(value, style.Color); break;
                        case "font-size": style.Size = Length(value, style.Size); break;
                        case "font-weight": style.Bold = value == "bold" || value == "bolder" || value.StartsWith("7") || value.StartsWith("8") || value.StartsWith("9"); break;
                        case "margin-top": style.MarginTop = (int)(Length(value, 0) * 96f / 72f); break;
                        case "text-align":
                            style.Align = value == "center" ? HorizontalAlignment.Center : value == "right" ? HorizontalAlignment.Right : HorizontalAlignment.Left;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// A CSS length in points (px are taken at 96 per inch).
        /// </summary>
        private static float Length(string value, float fallback)
        {
            float number;
            bool px = value.EndsWith("px");
            if (!float.TryParse(value.Replace("px", "").Replace("pt", "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out number) || number <= 0)
                return fallback;
            return px ? number * 72f / 96f : number;
        }

        private static Color ParseColor(string value, Color fallback)
        {
            try
            {
                return ColorTranslator.FromHtml(value.Trim());
            }
            catch (Exception)
            {
                return fallback;
            }
        }

        private int PaintBlock(Graphics g, Block block, int y)
        {
            const TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.SingleLine;
            var lines = new List<List<KeyValuePair<Run, string>>>();
            var line = new List<KeyValuePair<Run, string>>();
            int lineWidth = 0;
            lines.Add(line);
            foreach (var run in block.Runs)
            {
                string rest = run.Text;
                while (rest.Length > 0)
                {
                    int fit = rest.Length;
                    while (fit > 0 && lineWidth + Width(g, rest.Substring(0, fit), run.Font) > ClientSize.Width) fit--;
                    if (fit == 0 && lineWidth == 0) fit = 1;
                    if (fit > 0)
                    {
                        line.Add(new KeyValuePair<Run, string>(run, rest.Substring(0, fit)));
                        lineWidth += Width(g, rest.Substring(0, fit), run.Font);
                        rest = rest.Substring(fit);
                    }
                    if (rest.Length > 0)
                    {
                        lines.Add(line = new List<KeyValuePair<Run, string>>());
                        lineWidth = 0;
                    }
                }
            }
            foreach (var parts in lines)
            {
                int width = 0, height = 0;
                foreach (var part in parts)
                {
                    width += Width(g, part.Value, part.Key.Font);
                    height = Math.Max(height, TextRenderer.MeasureText(g, part.Value, part.Key.Font, Size.Empty, flags).Height);
                }
                int x = block.Align == HorizontalAlignment.Center ? (ClientSize.Width - width) / 2
                    : block.Align == HorizontalAlignment.Right ? ClientSize.Width - width : 0;
                foreach (var part in parts)
                {
                    var size = TextRenderer.MeasureText(g, part.Value, part.Key.Font, Size.Empty, flags);
                    TextRenderer.DrawText(g, part.Value, part.Key.Font, new Point(x, y + height - size.Height), part.Key.Color, flags);
                    x += Width(g, part.Value, part.Key.Font);
                }
                y += height;
            }
            return y;
        }

        /// <summary>
        /// Width of a piece of text, trailing spaces included.
        /// </summary>
        private static int Width(Graphics g, string text, Font font)
        {
            const TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.SingleLine;
            return TextRenderer.MeasureText(g, text + ".", font, Size.Empty, flags).Width - TextRenderer.MeasureText(g, ".", font, Size.Empty, flags).Width;
        }
    }
}
