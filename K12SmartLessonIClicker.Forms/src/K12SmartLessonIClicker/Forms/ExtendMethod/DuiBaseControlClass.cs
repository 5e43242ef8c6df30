/*
 * Static helpers that build DSkin direct-UI controls and style the scroll bars of DSkin
 * flow-layout panels. AddDuiLabel and AddDuiBaseControl only construct and return controls, and
 * the caller must add them to a parent. The three fonts are static, so every caller gets the same
 * shared instances. AutoEllipsis shortens text to a pixel width by measuring it again and again.
 * The FlowLayoutPanelHelper methods overwrite a panel's scroll bar settings, so where two of them
 * set the same property, the one called later wins.
 */
using System;
using DSkin.DirectUI;
using System.Drawing;

using System.Windows.Forms;
using DSkin.Controls;

namespace K12SmartLessonIClicker.Forms.ExtendMethod
{
    /// <summary>
    /// 拓展方法,用于拓展生成 Dui控件
    /// </summary>
    public static class DuiBaseControlClass
    {
        /// <summary>
        /// 构建 Dui标签
        /// </summary>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="size"></param>
        /// <param name="location"></param>
        /// <returns></returns>
        public static DuiLabel AddDuiLabel(string text, Font font, Size size, Point location)
        {
            // Returns a new label with no parent and no event handlers attached; location is
            // relative to whatever container it is later added to.
            return new DuiLabel()
            {
                Size = size,
                Text = text,
                Font = font,
                Location = location
            };
        }
        /// <summary>
        /// Shared font instances in one face at 19, 14 and 12 points. They live for the whole
        /// process and are reused by every control given them, so callers must not dispose them.
        /// </summary>
        public static Font Titlefont = new System.Drawing.Font("微软雅黑", 19F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        public static Font Msgfont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        public static Font LocalityListfont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));

        /// <summary>
        /// 构建 Dui图片框控件
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="layout"></param>
        /// <param name="cursor"></param>
        /// <param name="size"></param>
        /// <param name="location"></param>
        /// <returns></returns>
        public static DuiBaseControl AddDuiBaseControl(this Bitmap bitmap, ImageLayout layout, Cursor cursor, Size size, Point location)
        {
            // The transparent back colour means only the bitmap, placed according to layout, is
            // drawn over the parent. Because this is an extension on Bitmap, it can be called as
            // bitmap.AddDuiBaseControl(...) or statically, as FrmUserList does.
            return new DuiBaseControl()
            {
                Size = size,
                Cursor = cursor,
                Location = location,
                BackColor = Color.Transparent,
                BackgroundImage = bitmap,
                BackgroundImageLayout = layout
            };
        }

        /// <summary>
        /// 裁切功能（处理昵称过长）
        /// </summary>
        /// <returns></returns>
        public static string AutoEllipsis(Font font,int width,string text)
        {
            // Measures with a Graphics for the desktop window (handle zero), so the width is in
            // screen pixels at this font. While the text is too wide, each call drops the last
            // character, keeps a leading "..." marker and recurses. The marker counts toward the
            // measured width. Example: "abcdef" becomes "...abcde", then "...abcd"; if that fits,
            // it is returned as "abcd...".
            if (Graphics.FromHwnd(IntPtr.Zero).MeasureString(text, font).Width > width)
            {
                if (text.StartsWith("..."))
                {
                    // Already marked, so only remove one more character and keep the prefix.
                    text = text.Substring(0, text.Length - 1);
                }
                else
                {
                    // First overflow: add the marker and drop one character in the same step.
                    text = "..." + text.Substring(0, text.Length - 1);
                }
                // Each call removes one character, so recursion depth equals the number of
                // characters cut.
                return DuiBaseControlClass.AutoEllipsis(font,width, text);
            }
            else if (text.StartsWith("..."))
            {
                // TrimStart removes every leading '.', which moves the marker to the end. A name
                // that itself began with dots loses those dots too.
                return text.TrimStart("...".ToCharArray()) + "...";
            }
            else
            {
                // Text that fits on the first measurement is returned unchanged.
                return text;
            }

        }
    }
    /// <summary>
    /// 流布局滚动条样式
    /// </summary>
    public static class FlowLayoutPanelHelper
    {
        /// <summary>
        /// 答题窗体内容面板滚动条样式设置
        /// </summary>
        /// <param name="dskPanel"></param>
        public static void SetPanelScrollBarStyle(this DSkinFlowLayoutPanel dskPanel)
        {
            #region 垂直滚动条样式
            // Extension method. It gives the vertical bar a 1-pixel width and a thumb in
            // translucent black (alpha 50 of 255), with arrows that darken on hover (100) and
            // press (80).
            dskPanel.VScrollBar.CanActive = true;                 //垂直滚动条启用
            dskPanel.VScrollBar.Width = 1;                        //垂直滚动条宽度
            dskPanel.VScrollBar.ShowBorder = true;                //垂直滚动条显示阴影
            dskPanel.VScrollBar.ShowArrow = true;                 //垂直滚动条显示箭头
            dskPanel.VScrollBar.BackColor = System.Drawing.Color.Transparent;
            dskPanel.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(50, 0, 0, 0);
            dskPanel.VScrollBar.ArrowNormalColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            // ArrowNormalColor is assigned twice, and the second value (alpha 50) is the one that
            // remains.
            dskPanel.VScrollBar.ArrowNormalColor = System.Drawing.Color.FromArgb(50, 0, 0, 0);
            dskPanel.VScrollBar.ArrowHoverColor = System.Drawing.Color.FromArgb(100, 0, 0, 0); ;
            dskPanel.VScrollBar.ArrowPressColor = System.Drawing.Color.FromArgb(80, 0, 0, 0);
            dskPanel.VScrollBar.Fillet = true;
            #endregion
            #region 水平滚动条样式
            // The horizontal bar is disabled and every one of its colours is transparent, so it
            // does not show.
            dskPanel.HScrollBar.ShowArrow = false;
            dskPanel.HScrollBar.ShowBorder = false;
            dskPanel.HScrollBar.CanActive = false;
            dskPanel.HScrollBar.BackColor = System.Drawing.Color.Transparent;
            dskPanel.HScrollBar.ScrollBarNormalColor = System.Drawing.Color.Transparent;
            dskPanel.HScrollBar.ScrollBarHoverColor = System.Drawing.Color.Transparent;
            dskPanel.HScrollBar.ScrollBarPressColor = System.Drawing.Color.Transparent;
            dskPanel.HScrollBar.ArrowNormalColor = System.Drawing.Color.Transparent;
            dskPanel.HScrollBar.ArrowNormalColor = System.Drawing.Color.Transparent;
            dskPanel.HScrollBar.ArrowHoverColor = System.Drawing.Color.Transparent;
            dskPanel.HScrollBar.ArrowPressColor = System.Drawing.Color.Transparent;

            #endregion
        }
        /// <summary>
        /// 白板面板滚动条样式设置
        /// </summary>
        /// <param name="dskPanel"></param>
        public static void SetWhiteBoardPanelScrollBarStyle(DSkinFlowLayoutPanel dskPanel)
        {
            #region surpr

            // This is not an extension method, so it is called as
            // FlowLayoutPanelHelper.SetWhiteBoardPanelScrollBarStyle(panel). The vertical bar sits
            // on dark grey (45,43,43) with a light grey thumb and arrows that keep the same colour
            // on hover and press.
            dskPanel.VScrollBar.CanActive = true;                 //垂直滚动条启用
            dskPanel.VScrollBar.Width = 2;                        //垂直滚动条宽度
            dskPanel.VScrollBar.ShowBorder = true;                //垂直滚动条显示阴影
            dskPanel.VScrollBar.ShowArrow = true;                 //垂直滚动条显示箭头
            dskPanel.VScrollBar.ScrollBarPadding = 5;
            dskPanel.VScrollBar.BackColor = System.Drawing.Color.FromArgb(45, 43, 43);
            dskPanel.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.LightGray;
            dskPanel.VScrollBar.ArrowNormalColor = System.Drawing.Color.LightGray;
            dskPanel.VScrollBar.ArrowNormalColor = System.Drawing.Color.LightGray;
            dskPanel.VScrollBar.ArrowHoverColor = System.Drawing.Color.LightGray; ;
            dskPanel.VScrollBar.ArrowPressColor = System.Drawing.Color.LightGray;
            dskPanel.VScrollBar.Fillet = true;
            #endregion
            #region 水平滚动条样式
            dskPanel.HScrollBar.ShowArrow = false;
            dskPanel.HScrollBar.ShowBorder = false;
            dskPanel.HScrollBar.CanActive = false;
            // The disabled horizontal bar is painted in the same dark grey as the vertical track
            // so it blends in, instead of being made transparent.
            dskPanel.HScrollBar.BackColor = System.Drawing.Color.FromArgb(45, 43, 43);
            dskPanel.HScrollBar.ScrollBarNormalColor = System.Drawing.Color.FromArgb(45, 43, 43);
            dskPanel.HScrollBar.ScrollBarHoverColor = System.Drawing.Color.FromArgb(45, 43, 43);
            dskPanel.HScrollBar.ScrollBarPressColor = System.Drawing.Color.FromArgb(45, 43, 43);
            dskPanel.HScrollBar.ArrowNormalColor = System.Drawing.Color.FromArgb(45, 43, 43);
            dskPanel.HScrollBar.ArrowNormalColor = System.Drawing.Color.FromArgb(45, 43, 43);
            dskPanel.HScrollBar.ArrowHoverColor = System.Drawing.Color.FromArgb(45, 43, 43);
            dskPanel.HScrollBar.ArrowPressColor = System.Drawing.Color.FromArgb(45, 43, 43);

            #endregion
        }
        /// <summary>
        /// 文本面板
        /// </summary>
        /// <param name="dskPanel"></param>
        public static void SetFlowLayoutPaneScrollBarStyle(DSkinFlowLayoutPanel dskPanel)
        {
            #region 垂直滚动条样式
            // Only the vertical bar is set here; the horizontal bar keeps whatever settings the
            // panel already has. This style has no arrows and no border, a grey track, and a light
            // grey thumb in every state.
            dskPanel.VScrollBar.Visible = true;
            dskPanel.VScrollBar.CanActive = true;                 //垂直滚动条启用
            dskPanel.VScrollBar.ScrollBarPadding = 5;
            dskPanel.VScrollBar.ShowBorder = false;                //垂直滚动条不显示阴影
            dskPanel.VScrollBar.ShowArrow = false;                 //垂直滚动条不显示箭头
            dskPanel.VScrollBar.BackColor = System.Drawing.ColorTranslator.FromHtml("#AFAEAF");
            dskPanel.VScrollBar.ScrollBarNormalColor = System.Drawing.Color.LightGray;
            dskPanel.VScrollBar.ScrollBarPressColor = System.Drawing.Color.LightGray;
            dskPanel.VScrollBar.ScrollBarHoverColor = System.Drawing.Color.LightGray;
            dskPanel.VScrollBar.Fillet = true;
            #endregion
        }
    }

}
