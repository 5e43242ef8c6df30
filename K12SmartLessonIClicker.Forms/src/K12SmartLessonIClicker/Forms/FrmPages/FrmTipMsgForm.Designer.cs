namespace K12SmartLessonIClicker.Forms.FrmPages
{
    partial class FrmTipMsgForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DSkin.Controls.DSkinFlowLayoutPanel flowLayoutPanel1;
        private DSkin.Controls.DSkinPanel panel2;
        private DSkin.Controls.DSkinPanel panel3;
        private DSkin.Controls.DSkinButton dskbtn_Close;
        private DSkin.Controls.DSkinButton dskbtn_Menu;
        private DSkin.Controls.DSkinButton dskbtn_MinFrm;
        private DSkin.Controls.DSkinLabel dsklbl_T;
        private DSkin.Controls.DSkinLabel dsklbl_TeacherAndCourse;
        private DSkin.Controls.DSkinPictureBox dskpic_TeacherImage;
        private DSkin.Controls.DSkinButton dskbtn_Goback;
        private DSkin.Controls.DSkinLabel dsklbl_Title;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTipMsgForm));
            this.dskbtn_Close = new DSkin.Controls.DSkinButton();
            this.dskbtn_Menu = new DSkin.Controls.DSkinButton();
            this.dskbtn_MinFrm = new DSkin.Controls.DSkinButton();
            this.dsklbl_T = new DSkin.Controls.DSkinLabel();
            this.dsklbl_TeacherAndCourse = new DSkin.Controls.DSkinLabel();
            this.dskpic_TeacherImage = new DSkin.Controls.DSkinPictureBox();
            this.dskbtn_Goback = new DSkin.Controls.DSkinButton();
            this.dsklbl_Title = new DSkin.Controls.DSkinLabel();
            this.flowLayoutPanel1 = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.panel2 = new DSkin.Controls.DSkinPanel();
            this.panel3 = new DSkin.Controls.DSkinPanel();
            this.dskpnl_Control.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dskpnl_Control
            // 
            this.dskpnl_Control.Controls.Add(this.flowLayoutPanel1);
            this.dskpnl_Control.Size = new System.Drawing.Size(1066, 479);
            // 
            // dskbtn_Close
            // 
            this.dskbtn_Close.AdaptImage = true;
            this.dskbtn_Close.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dskbtn_Close.BackgroundImage")));
            this.dskbtn_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.dskbtn_Close.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtn_Close.ButtonBorderColor = System.Drawing.Color.Gray;
            this.dskbtn_Close.ButtonBorderWidth = 1;
            this.dskbtn_Close.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_Close.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_Close.HoverImage = null;
            this.dskbtn_Close.IsPureColor = true;
            this.dskbtn_Close.Location = new System.Drawing.Point(211, 3);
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
            // 
            // dskbtn_Menu
            // 
            this.dskbtn_Menu.AdaptImage = true;
            this.dskbtn_Menu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dskbtn_Menu.BackgroundImage")));
            this.dskbtn_Menu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dskbtn_Menu.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtn_Menu.ButtonBorderColor = System.Drawing.Color.Gray;
            this.dskbtn_Menu.ButtonBorderWidth = 1;
            this.dskbtn_Menu.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_Menu.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_Menu.HoverImage = null;
            this.dskbtn_Menu.IsPureColor = true;
            this.dskbtn_Menu.Location = new System.Drawing.Point(139, 3);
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
            // 
            // dskbtn_MinFrm
            // 
            this.dskbtn_MinFrm.AdaptImage = true;
            this.dskbtn_MinFrm.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dskbtn_MinFrm.BackgroundImage")));
            this.dskbtn_MinFrm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dskbtn_MinFrm.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtn_MinFrm.ButtonBorderColor = System.Drawing.Color.Gray;
            this.dskbtn_MinFrm.ButtonBorderWidth = 1;
            this.dskbtn_MinFrm.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_MinFrm.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_MinFrm.HoverImage = null;
            this.dskbtn_MinFrm.IsPureColor = true;
            this.dskbtn_MinFrm.Location = new System.Drawing.Point(173, 3);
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
            // 
            // dsklbl_T
            // 
            this.dsklbl_T.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsklbl_T.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dsklbl_T.Location = new System.Drawing.Point(-74, 28);
            this.dsklbl_T.Name = "dsklbl_T";
            this.dsklbl_T.Size = new System.Drawing.Size(180, 35);
            this.dsklbl_T.TabIndex = 1;
            this.dsklbl_T.Text = "开十二智慧课堂";
            // 
            // dsklbl_TeacherAndCourse
            // 
            this.dsklbl_TeacherAndCourse.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsklbl_TeacherAndCourse.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dsklbl_TeacherAndCourse.Location = new System.Drawing.Point(235, 48);
            this.dsklbl_TeacherAndCourse.Name = "dsklbl_TeacherAndCourse";
            this.dsklbl_TeacherAndCourse.Size = new System.Drawing.Size(7, 29);
            this.dsklbl_TeacherAndCourse.TabIndex = 3;
            this.dsklbl_TeacherAndCourse.Text = " ";
            this.dsklbl_TeacherAndCourse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dskpic_TeacherImage
            // 
            this.dskpic_TeacherImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dskpic_TeacherImage.BackgroundImage")));
            this.dskpic_TeacherImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.dskpic_TeacherImage.Image = null;
            this.dskpic_TeacherImage.Images = null;
            this.dskpic_TeacherImage.Location = new System.Drawing.Point(197, 44);
            this.dskpic_TeacherImage.Name = "dskpic_TeacherImage";
            this.dskpic_TeacherImage.Size = new System.Drawing.Size(38, 32);
            this.dskpic_TeacherImage.TabIndex = 4;
            this.dskpic_TeacherImage.Text = "dSkinPictureBox1";
            // 
            // dskbtn_Goback
            // 
            this.dskbtn_Goback.AdaptImage = true;
            this.dskbtn_Goback.BaseColor = System.Drawing.Color.WhiteSmoke;
            this.dskbtn_Goback.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.dskbtn_Goback.ButtonBorderWidth = 1;
            this.dskbtn_Goback.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_Goback.ForeColor = System.Drawing.Color.Gray;
            this.dskbtn_Goback.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_Goback.HoverImage = null;
            this.dskbtn_Goback.IsPureColor = true;
            this.dskbtn_Goback.Location = new System.Drawing.Point(12, 8);
            this.dskbtn_Goback.Name = "dskbtn_Goback";
            this.dskbtn_Goback.NormalImage = null;
            this.dskbtn_Goback.PressColor = System.Drawing.Color.Empty;
            this.dskbtn_Goback.PressedImage = null;
            this.dskbtn_Goback.Radius = 10;
            this.dskbtn_Goback.ShowButtonBorder = true;
            this.dskbtn_Goback.Size = new System.Drawing.Size(62, 26);
            this.dskbtn_Goback.TabIndex = 0;
            this.dskbtn_Goback.Text = " 返回";
            this.dskbtn_Goback.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_Goback.TextPadding = 0;
            // 
            // dsklbl_Title
            // 
            this.dsklbl_Title.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsklbl_Title.Location = new System.Drawing.Point(-29, 8);
            this.dsklbl_Title.Name = "dsklbl_Title";
            this.dsklbl_Title.Size = new System.Drawing.Size(90, 29);
            this.dsklbl_Title.TabIndex = 1;
            this.dsklbl_Title.Text = "新建练习";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.flowLayoutPanel1.BitmapCache = false;
            this.flowLayoutPanel1.Controls.Add(this.panel2);
            this.flowLayoutPanel1.Controls.Add(this.panel3);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowLayoutPanel1.RightBottom")));
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1066, 479);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("panel2.RightBottom")));
            this.panel2.Size = new System.Drawing.Size(0, 173);
            this.panel2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(30, 0, 30, 0);
            this.panel3.RightBottom = ((System.Drawing.Image)(resources.GetObject("panel3.RightBottom")));
            this.panel3.Size = new System.Drawing.Size(0, 381);
            this.panel3.TabIndex = 2;
            // 
            // FrmTipMsgForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(18F, 36F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(1074, 611);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.Name = "FrmTipMsgForm";
            this.dskpnl_Control.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
