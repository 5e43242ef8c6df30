/*
 * Builds a skinned base window with three stacked panels: a top bar, a tool bar and a content
 * area, each sized to the form's width. It shows the teacher name, grade, course and avatar from
 * the login caches, and routes the top-bar buttons to close, minimize, go back, the person center
 * and the menu. FrmBase_Load does the first layout and fills in the teacher info. Callers can
 * later change the title, the go-back text, the teacher text and the logo visibility through
 * write-only properties, and BaseTeacherInfo repeats the panel layout. When the title logo label
 * is visible, menu and avatar clicks are refused with a dialog.
 */
using DSkin;
using DSkin.Forms;
using Easy.MessageHub;
using K12SmartLessonIClicker.Common;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Forms.FrmPages;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Strings;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms
{
    public partial class FrmBase : DSkinForm
    {
        #region 窗体属性方法
        #region 窗体消息 显示消息
        /// <summary>
        /// Holds the person center dialog most recently resolved from Program.container by an
        /// avatar click.
        /// </summary>
        private FrmPersonCenter frmPersonCenter;
        #endregion

        #region 界面属性 Title,IsShowTitleLogo,BaseGobackInfo
        /// <summary>
        /// 设置窗体属性
        /// </summary>
        public bool IsShowTitleLogo
        {
            set
            {
                // This visibility also acts as a page flag: while dsklbl_T is visible, the avatar
                // and menu handlers show a "not supported here" dialog instead of acting.
                dsklbl_T.Visible = value;
            }
        }
        public string BaseTitle
        {
            set
            {
                // A null or empty title makes the tool bar background transparent; the label text
                // is still assigned.
                if (value.IsNullOrEmpty())
                {
                    dskpnl_Tool.BackColor = Color.Transparent;
                }
                this.dsklbl_Title.Text = value;
            }
        }
        public string BaseGobackInfo
        {
            set
            {
                // A null or empty value hides the go-back button and leaves its label text as it
                // was.
                if (value.IsNullOrEmpty())
                {
                    dskbtn_Goback.Visible = false;
                    return;
                }
                dskbtn_Goback.Visible = true;
                this.duilbl_GoBack.Text = value ?? "";
                // Texts of four or more characters widen both the button and the label to 94. For
                // example, "返回" (2 characters) gets 64.
                if (value.Length >= 4)
                {
                    this.dskbtn_Goback.Width = 94;
                    this.duilbl_GoBack.Width = 94;
                }
                else
                {
                    this.dskbtn_Goback.Width = 64;
                    this.duilbl_GoBack.Width = 64;
                }
            }
        }
        public string BaseTeacherInfo
        {
            set
            {
                // Splits on single spaces, and only the first part is shortened. For example, with
                // the first part "张三丰大师" (5 characters) and then " 数学", the text becomes "张三丰大..
                // 数学". Split always returns at least one element, and a null value throws here.
                string[] tmeplist = value.Split(' ');
                //最大长度
                if (tmeplist.Length != 0)
                {
                    if (tmeplist[0].Length > 4)
                    {
                        tmeplist[0] = value.Substring(0, 4) + "..";
                    }
                }
                this.dsklbl_TeacherAndCourse.Text = string.Join(" ", tmeplist);
                //重新调整大小和位置
                this.dskpnl_Top.Location = new Point(0, 0);
                this.dskpnl_Top.Size = new Size(this.Width, 82);
                // Repeats the layout from FrmBase_Load: the top bar is 82 high, the tool bar 38,
                // and the content panel fills the rest. For example, a 915×662 form puts the
                // content at y=120 with height 542.
                this.dskpnl_Tool.Location = new Point(0, this.dskpnl_Top.Height);
                this.dskpnl_Tool.Size = new Size(this.Width, 38);
                this.dskpnl_Control.Location = new Point(0, this.dskpnl_Top.Height + this.dskpnl_Tool.Height);
                this.dskpnl_Control.Size = new Size(this.Width, this.Height - this.dskpnl_Top.Height - this.dskpnl_Tool.Height);
                //顶部重置

                this.dsklbl_TeacherAndCourse.Location = new Point(this.dskpnl_Menu.Width - this.dsklbl_TeacherAndCourse.Width - 11, 48);
                // Right-aligns the label 11 px from the menu panel's edge and puts the avatar just
                // left of it, using the label's width at the time this runs.
                this.dskpic_TeacherImage.Location = new Point(this.dskpnl_Menu.Width - this.dsklbl_TeacherAndCourse.Width - this.dskpic_TeacherImage.Width - 11, 44);


                // Swaps the top background to match the current form width after the relayout.
                SetTopPnlBg();
            }
        }
        /// <summary>
        /// 上传头像后刷新
        /// </summary>
        public bool IsUpdataHeaderImage
        {
            set
            {
                if (value)
                {
                    // Reloads the avatar only for true; assigning false does nothing.
                    SetHeaderImage();
                }
            }
        }
        #endregion
        #endregion
        public FrmBase()
        {
            InitializeComponent();

        }
        #region 控件事件
        /// <summary>
        /// 设置头像
        /// </summary>
        private void SetHeaderImage()
        {
            try
            {
                // A custom path is loaded on the UI thread through Invoke. The image is copied
                // into a new Bitmap and the loaded one is disposed, because Image.FromFile keeps
                // the file locked until disposal. Any failure, such as a missing file or an
                // unreadable image, is swallowed and the current avatar stays.
                if (ClassLoginDataCache.TeacherImagePath != string.Empty)
                {
                    this.Invoke(new Action(() =>
                    {
                        Image image = Image.FromFile(ClassLoginDataCache.TeacherImagePath);
                        Image image2 = new Bitmap(image);
                        image.Dispose();
                        dskpic_TeacherImage.BackgroundImage = image2;
                    }));
                }
                else
                {
                    dskpic_TeacherImage.BackgroundImage = Properties.Resources.default_head_image;
                }

            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// 界面关闭点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dskbtn_Close_Click(object sender, EventArgs e)
        {
            FrmDialogs frmDialogs = new FrmDialogs("确定要关闭软件吗？", "", MsgType.YesOrNo);
            frmDialogs.ShowDialog();
            // Only Cancel aborts; any other dialog result closes this form and exits the whole
            // application.
            if (frmDialogs.DialogResult == DialogResult.Cancel)
            {
                return;
            }
            this.Close();
            Application.Exit();
        }


        /// <summary>
        /// 窗体最小化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dskbtn_MinFrm_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }
        /// <summary>
        /// This is virtual, so derived pages can replace the go-back behaviour; by default it only
        /// closes this form.
        /// </summary>
        protected virtual void dskbtn_Goback_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 弹出个人中心
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dskpic_TeacherImage_Click(object sender, EventArgs e)
        {
            if (this.dsklbl_T.Visible)
            {
                FrmDialogs frmDialogs = new FrmDialogs("本页不支持此操作", "请回到首页操作", MsgType.OK);
                frmDialogs.ShowDialog();
                return;
            }
            // A fresh instance is resolved from the container on each click and shown modally.
            frmPersonCenter = Program.container.GetInstance<FrmPersonCenter>();
            frmPersonCenter.ShowDialog();
        }
        private void dsklbl_TeacherAndCourse_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 更多界面弹出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dskbtn_Menu_Click(object sender, EventArgs e)
        {
            if (this.dsklbl_T.Visible)
            {
                FrmDialogs frmDialogs = new FrmDialogs("本页不支持此操作", "请回到首页操作", MsgType.OK);
                frmDialogs.ShowDialog();
                return;
            }
            // Does not open the menu itself; it publishes an open request for FrmMenu, which a
            // MessageHub subscriber must handle.
            MessageHub.Instance.Publish(new FrmManagerEventDatas()
            {
                FrmChangeType = FrmChangeTypes.FrmOpen,
                FrmType = FrmTypes.FrmMenu
            });
        }
        private void Dsklbl_Title_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the title horizontally centered on the form width at y=8 whenever its size
            // changes.
            this.dsklbl_Title.Location = new Point((this.Width - this.dsklbl_Title.Width) / 2, 8);
        }
        #endregion
        #region 调整自适应
        /// <summary>
        /// 设置顶部背景
        /// </summary>
        private void SetTopPnlBg()
        {
            // Picks the narrowest background that covers the width; a width of 915 gets the 1024
            // image. Widths above 1920 match no branch and keep the current image.
            if (this.Width <= 1024)
            {
                dskpnl_Top.BackgroundImage = Properties.Resources.base_bg_1024;
            }
            else if (this.Width > 1024 && this.Width <= 1280)
            {
                dskpnl_Top.BackgroundImage = Properties.Resources.base_bg_1280;
            }
            else if (this.Width > 1280 && this.Width <= 1600)
            {
                dskpnl_Top.BackgroundImage = Properties.Resources.base_bg_1600;
            }
            else if (this.Width > 1600 && this.Width <= 1920)
            {
                dskpnl_Top.BackgroundImage = Properties.Resources.base_bg_1920;
            }
        }
        #endregion
        private void FrmBase_Load(object sender, EventArgs e)
        {

            // Subscribed before the layout below, so later title changes keep the title centered.
            this.dsklbl_Title.SizeChanged += Dsklbl_Title_SizeChanged;
            //设置顶部栏
            this.dskpnl_Top.Location = new Point(0, 0);
            this.dskpnl_Top.Size = new Size(this.Width, 82);
            this.dskpnl_Tool.Location = new Point(0, this.dskpnl_Top.Height);
            this.dskpnl_Tool.Size = new Size(this.Width, 38);
            this.dskpnl_Control.Location = new Point(0, this.dskpnl_Top.Height + this.dskpnl_Tool.Height);
            this.dskpnl_Control.Size = new Size(this.Width, this.Height - this.dskpnl_Top.Height - this.dskpnl_Tool.Height);
            //-------------------------界面
            this.dsklbl_T.Location = new Point((this.Width - this.dsklbl_T.Width) / 2, 28);
            this.dsklbl_Title.Location = new Point((this.Width - this.dsklbl_Title.Width) / 2, 8);
            SetTopPnlBg();
            // Fixes the window size so the width-based layout and background stay valid.
            this.CanResize = false;//设置窗口可以拉伸控制
            this.CaptionHeight = 0;//设置窗口最顶部的标题高度
            //设置班级信息
            string teacherName = UserDataCache.TeacherName;
            // Names longer than 4 characters are cut to 4 plus "..". Grade and course are then
            // appended with no space between them.
            if (UserDataCache.TeacherName.Length > 4)
            {
                teacherName = UserDataCache.TeacherName.Substring(0, 4) + "..";
            }
            this.dsklbl_TeacherAndCourse.Text = teacherName + " " + ClassLoginDataCache.GradeName + ClassLoginDataCache.CoureseName;
            // Positioned after the text is set, so the label's current width drives right
            // alignment, matching the BaseTeacherInfo setter.
            this.dsklbl_TeacherAndCourse.Location = new Point(this.dskpnl_Menu.Width - this.dsklbl_TeacherAndCourse.Width - 11, 48);
            this.dskpic_TeacherImage.Location = new Point(this.dskpnl_Menu.Width - this.dsklbl_TeacherAndCourse.Width - this.dskpic_TeacherImage.Width - 11, 44);
            // Loads the avatar last, from the cached path or the default resource.
            SetHeaderImage();
        }
    }
}
