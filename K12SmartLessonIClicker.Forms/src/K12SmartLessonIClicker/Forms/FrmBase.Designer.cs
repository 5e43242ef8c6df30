namespace K12SmartLessonIClicker.Forms
{
    partial class FrmBase
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBase));
            this.dskpnl_Top = new DSkin.Controls.DSkinPanel();
            this.dsklbl_T = new DSkin.Controls.DSkinLabel();
            this.dskpnl_Menu = new DSkin.Controls.DSkinPanel();
            this.dskpic_TeacherImage = new DSkin.Controls.DSkinPictureBox();
            this.dsklbl_TeacherAndCourse = new DSkin.Controls.DSkinLabel();
            this.dskbtn_Menu = new DSkin.Controls.DSkinButton();
            this.dskbtn_MinFrm = new DSkin.Controls.DSkinButton();
            this.dskbtn_Close = new DSkin.Controls.DSkinButton();
            this.dskpnl_Tool = new DSkin.Controls.DSkinPanel();
            this.dsklbl_Title = new DSkin.Controls.DSkinLabel();
            this.dskbtn_Goback = new DSkin.Controls.DSkinButton();
            this.duiButton1 = new DSkin.DirectUI.DuiButton();
            this.duilbl_GoBack = new DSkin.DirectUI.DuiLabel();
            this.dskpnl_Control = new DSkin.Controls.DSkinPanel();
            this.dskpnl_Top.SuspendLayout();
            this.dskpnl_Menu.SuspendLayout();
            this.dskpnl_Tool.SuspendLayout();
            this.SuspendLayout();
            // 
            // dskpnl_Top
            // 
            this.dskpnl_Top.BackColor = System.Drawing.Color.Transparent;
            this.dskpnl_Top.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.base_bg_1920;
            this.dskpnl_Top.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.dskpnl_Top.Controls.Add(this.dsklbl_T);
            this.dskpnl_Top.Controls.Add(this.dskpnl_Menu);
            this.dskpnl_Top.Location = new System.Drawing.Point(4, 8);
            this.dskpnl_Top.Name = "dskpnl_Top";
            this.dskpnl_Top.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpnl_Top.RightBottom")));
            this.dskpnl_Top.Size = new System.Drawing.Size(907, 82);
            this.dskpnl_Top.TabIndex = 0;
            this.dskpnl_Top.Text = "dSkinPanel1";
            // 
            // dsklbl_T
            // 
            this.dsklbl_T.AutoSize = false;
            this.dsklbl_T.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.base_title;
            this.dsklbl_T.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dsklbl_T.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsklbl_T.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dsklbl_T.Location = new System.Drawing.Point(397, 34);
            this.dsklbl_T.Name = "dsklbl_T";
            this.dsklbl_T.Size = new System.Drawing.Size(188, 26);
            this.dsklbl_T.TabIndex = 1;
            // 
            // dskpnl_Menu
            // 
            this.dskpnl_Menu.BackColor = System.Drawing.Color.Transparent;
            this.dskpnl_Menu.Controls.Add(this.dskpic_TeacherImage);
            this.dskpnl_Menu.Controls.Add(this.dsklbl_TeacherAndCourse);
            this.dskpnl_Menu.Controls.Add(this.dskbtn_Menu);
            this.dskpnl_Menu.Controls.Add(this.dskbtn_MinFrm);
            this.dskpnl_Menu.Controls.Add(this.dskbtn_Close);
            this.dskpnl_Menu.Dock = System.Windows.Forms.DockStyle.Right;
            this.dskpnl_Menu.Location = new System.Drawing.Point(602, 0);
            this.dskpnl_Menu.Name = "dskpnl_Menu";
            this.dskpnl_Menu.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpnl_Menu.RightBottom")));
            this.dskpnl_Menu.Size = new System.Drawing.Size(305, 82);
            this.dskpnl_Menu.TabIndex = 0;
            this.dskpnl_Menu.Text = "dSkinPanel1";
            // 
            // dskpic_TeacherImage
            // 
            this.dskpic_TeacherImage.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.default_head_image;
            this.dskpic_TeacherImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.dskpic_TeacherImage.DuiBackgroundRender.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.dskpic_TeacherImage.DuiBackgroundRender.BorderWidth = 0;
            this.dskpic_TeacherImage.DuiBackgroundRender.Radius = 10;
            this.dskpic_TeacherImage.DuiBackgroundRender.RenderBorders = true;
            this.dskpic_TeacherImage.Image = null;
            this.dskpic_TeacherImage.Images = null;
            this.dskpic_TeacherImage.Location = new System.Drawing.Point(3, 40);
            this.dskpic_TeacherImage.Name = "dskpic_TeacherImage";
            this.dskpic_TeacherImage.Size = new System.Drawing.Size(38, 32);
            this.dskpic_TeacherImage.TabIndex = 4;
            this.dskpic_TeacherImage.Text = "dSkinPictureBox1";
            this.dskpic_TeacherImage.Click += new System.EventHandler(this.dskpic_TeacherImage_Click);
            // 
            // dsklbl_TeacherAndCourse
            // 
            this.dsklbl_TeacherAndCourse.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsklbl_TeacherAndCourse.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dsklbl_TeacherAndCourse.Location = new System.Drawing.Point(108, 48);
            this.dsklbl_TeacherAndCourse.Name = "dsklbl_TeacherAndCourse";
            this.dsklbl_TeacherAndCourse.Size = new System.Drawing.Size(2, 22);
            this.dsklbl_TeacherAndCourse.TabIndex = 3;
            this.dsklbl_TeacherAndCourse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dsklbl_TeacherAndCourse.Click += new System.EventHandler(this.dskpic_TeacherImage_Click);
            // 
            // dskbtn_Menu
            // 
            this.dskbtn_Menu.AdaptImage = true;
            this.dskbtn_Menu.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.base_more1;
            this.dskbtn_Menu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dskbtn_Menu.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtn_Menu.ButtonBorderColor = System.Drawing.Color.Gray;
            this.dskbtn_Menu.ButtonBorderWidth = 1;
            this.dskbtn_Menu.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_Menu.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_Menu.HoverImage = null;
            this.dskbtn_Menu.IsPureColor = true;
            this.dskbtn_Menu.Location = new System.Drawing.Point(200, 3);
            this.dskbtn_Menu.Name = "dskbtn_Menu";
            this.dskbtn_Menu.NormalImage = null;
            this.dskbtn_Menu.PressColor = System.Drawing.Color.Empty;
            this.dskbtn_Menu.PressedImage = null;
            this.dskbtn_Menu.Radius = 10;
            this.dskbtn_Menu.ShowButtonBorder = false;
            this.dskbtn_Menu.Size = new System.Drawing.Size(28, 28);
            this.dskbtn_Menu.TabIndex = 2;
            this.dskbtn_Menu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_Menu.TextPadding = 0;
            this.dskbtn_Menu.Click += new System.EventHandler(this.dskbtn_Menu_Click);
            // 
            // dskbtn_MinFrm
            // 
            this.dskbtn_MinFrm.AdaptImage = true;
            this.dskbtn_MinFrm.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.base_small;
            this.dskbtn_MinFrm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dskbtn_MinFrm.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtn_MinFrm.ButtonBorderColor = System.Drawing.Color.Gray;
            this.dskbtn_MinFrm.ButtonBorderWidth = 1;
            this.dskbtn_MinFrm.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_MinFrm.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_MinFrm.HoverImage = null;
            this.dskbtn_MinFrm.IsPureColor = true;
            this.dskbtn_MinFrm.Location = new System.Drawing.Point(234, 3);
            this.dskbtn_MinFrm.Name = "dskbtn_MinFrm";
            this.dskbtn_MinFrm.NormalImage = null;
            this.dskbtn_MinFrm.PressColor = System.Drawing.Color.Empty;
            this.dskbtn_MinFrm.PressedImage = null;
            this.dskbtn_MinFrm.Radius = 10;
            this.dskbtn_MinFrm.ShowButtonBorder = false;
            this.dskbtn_MinFrm.Size = new System.Drawing.Size(32, 28);
            this.dskbtn_MinFrm.TabIndex = 1;
            this.dskbtn_MinFrm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_MinFrm.TextPadding = 0;
            this.dskbtn_MinFrm.Click += new System.EventHandler(this.dskbtn_MinFrm_Click);
            // 
            // dskbtn_Close
            // 
            this.dskbtn_Close.AdaptImage = true;
            this.dskbtn_Close.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.base_close1;
            this.dskbtn_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dskbtn_Close.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtn_Close.ButtonBorderColor = System.Drawing.Color.Gray;
            this.dskbtn_Close.ButtonBorderWidth = 1;
            this.dskbtn_Close.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_Close.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_Close.HoverImage = null;
            this.dskbtn_Close.IsPureColor = true;
            this.dskbtn_Close.Location = new System.Drawing.Point(272, 3);
            this.dskbtn_Close.Name = "dskbtn_Close";
            this.dskbtn_Close.NormalImage = null;
            this.dskbtn_Close.PressColor = System.Drawing.Color.Empty;
            this.dskbtn_Close.PressedImage = null;
            this.dskbtn_Close.Radius = 10;
            this.dskbtn_Close.ShowButtonBorder = false;
            this.dskbtn_Close.Size = new System.Drawing.Size(28, 28);
            this.dskbtn_Close.TabIndex = 0;
            this.dskbtn_Close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_Close.TextPadding = 0;
            this.dskbtn_Close.Click += new System.EventHandler(this.dskbtn_Close_Click);
            // 
            // dskpnl_Tool
            // 
            this.dskpnl_Tool.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dskpnl_Tool.Controls.Add(this.dsklbl_Title);
            this.dskpnl_Tool.Controls.Add(this.dskbtn_Goback);
            this.dskpnl_Tool.Location = new System.Drawing.Point(4, 90);
            this.dskpnl_Tool.Name = "dskpnl_Tool";
            this.dskpnl_Tool.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpnl_Tool.RightBottom")));
            this.dskpnl_Tool.Size = new System.Drawing.Size(907, 38);
            this.dskpnl_Tool.TabIndex = 1;
            this.dskpnl_Tool.Text = "dSkinPanel2";
            // 
            // dsklbl_Title
            // 
            this.dsklbl_Title.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsklbl_Title.Location = new System.Drawing.Point(397, 8);
            this.dsklbl_Title.Name = "dsklbl_Title";
            this.dsklbl_Title.Size = new System.Drawing.Size(90, 29);
            this.dsklbl_Title.TabIndex = 1;
            this.dsklbl_Title.Text = "新建练习";
            // 
            // dskbtn_Goback
            // 
            this.dskbtn_Goback.AdaptImage = true;
            this.dskbtn_Goback.BaseColor = System.Drawing.Color.WhiteSmoke;
            this.dskbtn_Goback.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.dskbtn_Goback.ButtonBorderWidth = 1;
            this.dskbtn_Goback.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_Goback.DUIControls.Add(this.duiButton1);
            this.dskbtn_Goback.DUIControls.Add(this.duilbl_GoBack);
            this.dskbtn_Goback.ForeColor = System.Drawing.Color.Gray;
            this.dskbtn_Goback.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_Goback.HoverImage = null;
            this.dskbtn_Goback.IsPureColor = true;
            this.dskbtn_Goback.Location = new System.Drawing.Point(12, 3);
            this.dskbtn_Goback.Name = "dskbtn_Goback";
            this.dskbtn_Goback.NormalImage = null;
            this.dskbtn_Goback.Padding = new System.Windows.Forms.Padding(5);
            this.dskbtn_Goback.PressColor = System.Drawing.Color.Empty;
            this.dskbtn_Goback.PressedImage = null;
            this.dskbtn_Goback.Radius = 10;
            this.dskbtn_Goback.ShowButtonBorder = true;
            this.dskbtn_Goback.Size = new System.Drawing.Size(62, 30);
            this.dskbtn_Goback.TabIndex = 0;
            this.dskbtn_Goback.Text = " ";
            this.dskbtn_Goback.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_Goback.TextPadding = 0;
            this.dskbtn_Goback.Click += new System.EventHandler(this.dskbtn_Goback_Click);
            // 
            // duiButton1
            // 
            this.duiButton1.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.btn_arrow_default;
            this.duiButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.duiButton1.BaseColor = System.Drawing.Color.Transparent;
            this.duiButton1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.duiButton1.HoverColor = System.Drawing.Color.Empty;
            this.duiButton1.IsPureColor = true;
            this.duiButton1.Location = new System.Drawing.Point(1, 5);
            this.duiButton1.Name = "duiButton1";
            this.duiButton1.PressColor = System.Drawing.Color.Empty;
            this.duiButton1.ShowBorder = false;
            this.duiButton1.ShowButtonBorder = false;
            this.duiButton1.Size = new System.Drawing.Size(20, 18);
            this.duiButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // duilbl_GoBack
            // 
            this.duilbl_GoBack.AutoSize = true;
            this.duilbl_GoBack.DesignModeCanResize = false;
            this.duilbl_GoBack.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.duilbl_GoBack.ForeColor = System.Drawing.Color.Gray;
            this.duilbl_GoBack.Location = new System.Drawing.Point(22, 5);
            this.duilbl_GoBack.Name = "duilbl_GoBack";
            this.duilbl_GoBack.Size = new System.Drawing.Size(42, 26);
            this.duilbl_GoBack.Text = "返回";
            // 
            // dskpnl_Control
            // 
            this.dskpnl_Control.BackColor = System.Drawing.Color.Transparent;
            this.dskpnl_Control.Location = new System.Drawing.Point(4, 128);
            this.dskpnl_Control.Name = "dskpnl_Control";
            this.dskpnl_Control.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpnl_Control.RightBottom")));
            this.dskpnl_Control.Size = new System.Drawing.Size(907, 530);
            this.dskpnl_Control.TabIndex = 2;
            this.dskpnl_Control.Text = "dSkinPanel3";
            // 
            // FrmBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CaptionBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.DodgerBlue};
            this.CaptionHeight = 4;
            this.CaptionShowMode = default(DSkin.TextShowModes);
            this.ClientSize = new System.Drawing.Size(915, 662);
            this.Controls.Add(this.dskpnl_Control);
            this.Controls.Add(this.dskpnl_Tool);
            this.Controls.Add(this.dskpnl_Top);
            this.EnableAnimation = false;
            this.HaloSize = 0;
            this.Name = "FrmBase";
            this.ShowIcon = false;
            this.ShowSystemButtons = false;
            this.Text = "极简答题器课堂";
            this.Load += new System.EventHandler(this.FrmBase_Load);
            this.dskpnl_Top.ResumeLayout(false);
            this.dskpnl_Menu.ResumeLayout(false);
            this.dskpnl_Menu.PerformLayout();
            this.dskpnl_Tool.ResumeLayout(false);
            this.dskpnl_Tool.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        private DSkin.Controls.DSkinPanel dskpnl_Top;
        private DSkin.Controls.DSkinPanel dskpnl_Menu;
        private DSkin.Controls.DSkinButton dskbtn_Close;
        private DSkin.Controls.DSkinButton dskbtn_Menu;
        private DSkin.Controls.DSkinButton dskbtn_MinFrm;
        private DSkin.Controls.DSkinLabel dsklbl_T;
        private DSkin.Controls.DSkinLabel dsklbl_TeacherAndCourse;
        private DSkin.Controls.DSkinPictureBox dskpic_TeacherImage;
        private DSkin.Controls.DSkinPanel dskpnl_Tool;
        private DSkin.Controls.DSkinButton dskbtn_Goback;
        private DSkin.DirectUI.DuiButton duiButton1;
        private DSkin.Controls.DSkinLabel dsklbl_Title;
        public DSkin.Controls.DSkinPanel dskpnl_Control;
        private DSkin.DirectUI.DuiLabel duilbl_GoBack;
    }
}
