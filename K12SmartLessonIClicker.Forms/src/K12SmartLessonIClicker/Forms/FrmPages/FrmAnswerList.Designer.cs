using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;

namespace K12SmartLessonIClicker.Forms.FrmPages
{
    /// <summary>
    /// 答案统计
    /// </summary>
    partial class FrmAnswerList
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components;

        #region
        private DSkin.Controls.DSkinButton dskbtn_Close;
        private DSkin.Controls.DSkinButton dskbtn_Menu;
        private DSkin.Controls.DSkinButton dskbtn_MinFrm;
        private DSkin.Controls.DSkinLabel dsklbl_T;
        private DSkin.Controls.DSkinLabel dsklbl_TeacherAndCourse;
        private DSkin.Controls.DSkinPictureBox dskpic_TeacherImage;
        private DSkin.Controls.DSkinButton dskbtn_Goback;
        private DSkin.Controls.DSkinLabel dsklbl_Title;
        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmAnswerList));
            dskbtn_Close = new DSkin.Controls.DSkinButton();
            dskbtn_Menu = new DSkin.Controls.DSkinButton();
            dskbtn_MinFrm = new DSkin.Controls.DSkinButton();
            dsklbl_T = new DSkin.Controls.DSkinLabel();
            dsklbl_TeacherAndCourse = new DSkin.Controls.DSkinLabel();
            dskpic_TeacherImage = new DSkin.Controls.DSkinPictureBox();
            dskbtn_Goback = new DSkin.Controls.DSkinButton();
            dsklbl_Title = new DSkin.Controls.DSkinLabel();
            SuspendLayout();
            // 
            // dskpnl_Control
            // 
            dskpnl_Control.Location = new Point(3, 126);
            dskpnl_Control.Size = new Size(684, 408);

            // 
            // dskbtn_Close
            // 
       
            dskbtn_Close.AdaptImage = true;
            dskbtn_Close.BackgroundImage = (Image)resources.GetObject("dskbtn_Close.BackgroundImage");
            dskbtn_Close.BackgroundImageLayout = ImageLayout.Zoom;
            dskbtn_Close.BaseColor = Color.Transparent;
            dskbtn_Close.ButtonBorderColor = Color.Gray;
            dskbtn_Close.ButtonBorderWidth = 1;
            dskbtn_Close.DialogResult = DialogResult.None;
            dskbtn_Close.HoverColor = Color.Empty;
            dskbtn_Close.HoverImage = null;
            dskbtn_Close.IsPureColor = true;
            dskbtn_Close.Location = new Point(211, 3);
            dskbtn_Close.Name = "dskbtn_Close";
            dskbtn_Close.NormalImage = null;
            dskbtn_Close.PressColor = Color.Empty;
            dskbtn_Close.PressedImage = null;
            dskbtn_Close.Radius = 10;
            dskbtn_Close.ShowButtonBorder = false;
            dskbtn_Close.Size = new Size(28, 28);
            dskbtn_Close.TabIndex = 0;
            dskbtn_Close.TextAlign = ContentAlignment.MiddleCenter;
            dskbtn_Close.TextPadding = 0;
            // 
            // dskbtn_Menu
            // 
    
            dskbtn_Menu.AdaptImage = true;
            dskbtn_Menu.BackgroundImage = (Image)resources.GetObject("dskbtn_Menu.BackgroundImage");
            dskbtn_Menu.BackgroundImageLayout = ImageLayout.Center;
            dskbtn_Menu.BaseColor = Color.Transparent;
            dskbtn_Menu.ButtonBorderColor = Color.Gray;
            dskbtn_Menu.ButtonBorderWidth = 1;
            dskbtn_Menu.DialogResult = DialogResult.None;
            dskbtn_Menu.HoverColor = Color.Empty;
            dskbtn_Menu.HoverImage = null;
            dskbtn_Menu.IsPureColor = true;
            dskbtn_Menu.Location = new Point(139, 3);
            dskbtn_Menu.Name = "dskbtn_Menu";
            dskbtn_Menu.NormalImage = null;
            dskbtn_Menu.PressColor = Color.Empty;
            dskbtn_Menu.PressedImage = null;
            dskbtn_Menu.Radius = 10;
            dskbtn_Menu.ShowButtonBorder = false;
            dskbtn_Menu.Size = new Size(28, 28);
            dskbtn_Menu.TabIndex = 2;
            dskbtn_Menu.TextAlign = ContentAlignment.MiddleCenter;
            dskbtn_Menu.TextPadding = 0;
            // 
            // dskbtn_MinFrm
            // 
         
            dskbtn_MinFrm.AdaptImage = true;
            dskbtn_MinFrm.BackgroundImage = (Image)resources.GetObject("dskbtn_MinFrm.BackgroundImage");
            dskbtn_MinFrm.BackgroundImageLayout = ImageLayout.Center;
            dskbtn_MinFrm.BaseColor = Color.Transparent;
            dskbtn_MinFrm.ButtonBorderColor = Color.Gray;
            dskbtn_MinFrm.ButtonBorderWidth = 1;
            dskbtn_MinFrm.DialogResult = DialogResult.None;
            dskbtn_MinFrm.HoverColor = Color.Empty;
            dskbtn_MinFrm.HoverImage = null;
            dskbtn_MinFrm.IsPureColor = true;
            dskbtn_MinFrm.Location = new Point(173, 3);
            dskbtn_MinFrm.Name = "dskbtn_MinFrm";
            dskbtn_MinFrm.NormalImage = null;
            dskbtn_MinFrm.PressColor = Color.Empty;
            dskbtn_MinFrm.PressedImage = null;
            dskbtn_MinFrm.Radius = 10;
            dskbtn_MinFrm.ShowButtonBorder = false;
            dskbtn_MinFrm.Size = new Size(32, 28);
            dskbtn_MinFrm.TabIndex = 1;
            dskbtn_MinFrm.TextAlign = ContentAlignment.MiddleCenter;
            dskbtn_MinFrm.TextPadding = 0;
            // 
            // dsklbl_T
            // 
            dsklbl_T.Font = new Font("微软雅黑", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 134);
            dsklbl_T.ForeColor = SystemColors.ButtonHighlight;
            dsklbl_T.Location = new Point(-74, 28);
            dsklbl_T.Name = "dsklbl_T";
            dsklbl_T.Size = new Size(144, 28);
            dsklbl_T.TabIndex = 1;
            dsklbl_T.Text = "开十二智慧课堂";
            // 
            // dsklbl_TeacherAndCourse
            // 
            dsklbl_TeacherAndCourse.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dsklbl_TeacherAndCourse.ForeColor = SystemColors.ButtonHighlight;
            dsklbl_TeacherAndCourse.Location = new Point(235, 48);
            dsklbl_TeacherAndCourse.Name = "dsklbl_TeacherAndCourse";
            dsklbl_TeacherAndCourse.Size = new Size(6, 24);
            dsklbl_TeacherAndCourse.TabIndex = 3;
            dsklbl_TeacherAndCourse.Text = " ";
            dsklbl_TeacherAndCourse.TextAlign = ContentAlignment.MiddleRight;
            // 
            // dskpic_TeacherImage
            // 
            dskpic_TeacherImage.BackgroundImage = (Image)resources.GetObject("dskpic_TeacherImage.BackgroundImage");
            dskpic_TeacherImage.BackgroundImageLayout = ImageLayout.Zoom;
            dskpic_TeacherImage.Image = null;
            dskpic_TeacherImage.Images = null;
            dskpic_TeacherImage.Location = new Point(197, 44);
            dskpic_TeacherImage.Name = "dskpic_TeacherImage";
            dskpic_TeacherImage.Size = new Size(38, 32);
            dskpic_TeacherImage.TabIndex = 4;
            dskpic_TeacherImage.Text = "dSkinPictureBox1";
            // 
            // dskbtn_Goback
            // 
            dskbtn_Goback.AdaptImage = true;
            dskbtn_Goback.BaseColor = Color.WhiteSmoke;
            dskbtn_Goback.ButtonBorderColor = Color.FromArgb(215, 215, 215);
            dskbtn_Goback.ButtonBorderWidth = 1;
            dskbtn_Goback.DialogResult = DialogResult.None;
            dskbtn_Goback.ForeColor = Color.Gray;
            dskbtn_Goback.HoverColor = Color.Empty;
            dskbtn_Goback.HoverImage = null;
            dskbtn_Goback.IsPureColor = true;
            dskbtn_Goback.Location = new Point(12, 8);
            dskbtn_Goback.Name = "dskbtn_Goback";
            dskbtn_Goback.NormalImage = null;
            dskbtn_Goback.PressColor = Color.Empty;
            dskbtn_Goback.PressedImage = null;
            dskbtn_Goback.Radius = 10;
            dskbtn_Goback.ShowButtonBorder = true;
            dskbtn_Goback.Size = new Size(62, 26);
            dskbtn_Goback.TabIndex = 0;
            dskbtn_Goback.Text = " 返回";
            dskbtn_Goback.TextAlign = ContentAlignment.MiddleCenter;
            dskbtn_Goback.TextPadding = 0;
            // 
            // dsklbl_Title
            // 
            dsklbl_Title.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dsklbl_Title.Location = new Point(-29, 8);
            dsklbl_Title.Name = "dsklbl_Title";
            dsklbl_Title.Size = new Size(72, 24);
            dsklbl_Title.TabIndex = 1;
            dsklbl_Title.Text = "新建练习";
            // 
            // FrmAnswerList
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            CanResize = false;
            ClientSize = new Size(690, 537);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(2);
            Name = "FrmAnswerList";
            ShowIcon = true;
            WindowState = FormWindowState.Maximized;
            ResumeLayout(false);
        }

        #endregion

    }
}
