using System.Drawing;
using System.Globalization;
using System.Resources;

namespace K12SmartLessonIClicker.Forms.Properties
{
    /// <summary>
    /// 强类型资源类：the images of Resources.resx, looked up by name.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("K12SmartLessonIClicker.Forms.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap about => (Bitmap)ResourceManager.GetObject("about", Culture);
        internal static Bitmap activeicon => (Bitmap)ResourceManager.GetObject("activeicon", Culture);
        internal static Bitmap base_bg_1024 => (Bitmap)ResourceManager.GetObject("base_bg_1024", Culture);
        internal static Bitmap base_bg_1280 => (Bitmap)ResourceManager.GetObject("base_bg_1280", Culture);
        internal static Bitmap base_bg_1600 => (Bitmap)ResourceManager.GetObject("base_bg_1600", Culture);
        internal static Bitmap base_bg_1920 => (Bitmap)ResourceManager.GetObject("base_bg_1920", Culture);
        internal static Bitmap base_close1 => (Bitmap)ResourceManager.GetObject("base_close1", Culture);
        internal static Bitmap base_more1 => (Bitmap)ResourceManager.GetObject("base_more1", Culture);
        internal static Bitmap base_small => (Bitmap)ResourceManager.GetObject("base_small", Culture);
        internal static Bitmap base_title => (Bitmap)ResourceManager.GetObject("base_title", Culture);
        internal static Bitmap btn_arrow_default => (Bitmap)ResourceManager.GetObject("btn_arrow_default", Culture);
        internal static Bitmap change_select => (Bitmap)ResourceManager.GetObject("change_select", Culture);
        internal static Bitmap close => (Bitmap)ResourceManager.GetObject("close", Culture);
        internal static Bitmap close_gary => (Bitmap)ResourceManager.GetObject("close_gary", Culture);
        internal static Bitmap default_head_image => (Bitmap)ResourceManager.GetObject("default_head_image", Culture);
        internal static Bitmap default_resource => (Bitmap)ResourceManager.GetObject("default_resource", Culture);
        internal static Bitmap edit_delete => (Bitmap)ResourceManager.GetObject("edit_delete", Culture);
        internal static Bitmap edit_updata => (Bitmap)ResourceManager.GetObject("edit_updata", Culture);
        internal static Bitmap exit_app => (Bitmap)ResourceManager.GetObject("exit_app", Culture);
        internal static Bitmap faile => (Bitmap)ResourceManager.GetObject("faile", Culture);
        internal static Bitmap file_fxbg => (Bitmap)ResourceManager.GetObject("file_fxbg", Culture);
        internal static Bitmap file_xiti => (Bitmap)ResourceManager.GetObject("file_xiti", Culture);
        internal static Bitmap frm_close => (Bitmap)ResourceManager.GetObject("frm_close", Culture);
        internal static Bitmap left_text => (Bitmap)ResourceManager.GetObject("left_text", Culture);
        internal static Bitmap login_accountNorml => (Bitmap)ResourceManager.GetObject("login_accountNorml", Culture);
        internal static Bitmap login_background => (Bitmap)ResourceManager.GetObject("login_background", Culture);
        internal static Bitmap login_close_default => (Bitmap)ResourceManager.GetObject("login_close_default", Culture);
        internal static Bitmap message => (Bitmap)ResourceManager.GetObject("message", Culture);
        internal static Bitmap notify1 => (Bitmap)ResourceManager.GetObject("notify1", Culture);
        internal static Bitmap pull_down => (Bitmap)ResourceManager.GetObject("pull_down", Culture);
        internal static Bitmap red_icon => (Bitmap)ResourceManager.GetObject("red_icon", Culture);
        internal static Bitmap resource_new => (Bitmap)ResourceManager.GetObject("resource_new", Culture);
        internal static Bitmap right_text => (Bitmap)ResourceManager.GetObject("right_text", Culture);
        internal static Bitmap school_right => (Bitmap)ResourceManager.GetObject("school_right", Culture);
        internal static Bitmap success => (Bitmap)ResourceManager.GetObject("success", Culture);
        internal static Bitmap version_updata => (Bitmap)ResourceManager.GetObject("version_updata", Culture);
    }
}
