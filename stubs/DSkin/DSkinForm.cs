// Stand-in for the DSkin UI library, which can't be had here; written from the program's callers.
// A borderless window that the user moves by dragging its surface (unless MoveMode is None) and that
// accepts a translucent back colour. Shadow, radius, halo, caption and system-button settings are kept only.
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DSkin.Forms
{
    public enum MoveModes
    {
        None = 0,
        EntireForm
    }

    /// <summary>
    /// Images and size of one of the form's system buttons.
    /// </summary>
    public class SystemButton
    {
        public Image NormalImage { get; set; }
        public Image HoverImage { get; set; }
        public Image PressImage { get; set; }
        public Size Size { get; set; }
    }

    public class DSkinForm : Form
    {
        private bool dragging;
        private Point dragStart, formStart;

        public DSkinForm()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
            FormBorderStyle = FormBorderStyle.None;
        }

        /// <summary>
        /// Kept only: the forms keep their designed pixel sizes. Mono measures fonts differently from
        /// the screens they were designed on, so font scaling would shrink or grow them out of shape.
        /// </summary>
        public new AutoScaleMode AutoScaleMode { get; set; }

        public MoveModes MoveMode { get; set; } = MoveModes.EntireForm;
        public bool CanResize { get; set; } = true;
        public int CaptionHeight { get; set; }
        public Color[] CaptionBackColors { get; set; }
        public TextShowModes CaptionShowMode { get; set; }
        public TextRenderingHint CaptionTextRender { get; set; }
        public int Radius { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public bool ShowShadow { get; set; }
        public Color ShadowColor { get; set; }
        public int ShadowWidth { get; set; }
        public Color HaloColor { get; set; }
        public int HaloSize { get; set; }
        public bool EnableAnimation { get; set; }
        public bool EnabledDWM { get; set; }
        public bool DrawIcon { get; set; }
        public bool DoubleClickMaximized { get; set; }
        public bool ShowSystemButtons { get; set; }
        public int SystemButtonsGap { get; set; }
        public Point SystemButtonsOffset { get; set; }
        public SystemButton CloseBox { get; } = new SystemButton();
        public SystemButton MaxBox { get; } = new SystemButton();
        public SystemButton MinBox { get; } = new SystemButton();
        public SystemButton NormalBox { get; } = new SystemButton();

        /// <summary>
        /// A maximized window already has the working area's size when Windows raises Load; Mono
        /// maximizes it only afterwards, so the pages would lay themselves out at their designed size.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                Bounds = Screen.FromControl(this).WorkingArea;
            }
            base.OnLoad(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && MoveMode != MoveModes.None && WindowState == FormWindowState.Normal)
            {
                dragging = true;
                dragStart = MousePosition;
                formStart = Location;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
            {
                var p = MousePosition;
                Location = new Point(formStart.X + p.X - dragStart.X, formStart.Y + p.Y - dragStart.Y);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
        }
    }
}
