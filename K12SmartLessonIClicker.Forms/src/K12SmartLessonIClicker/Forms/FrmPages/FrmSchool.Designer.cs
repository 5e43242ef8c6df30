namespace K12SmartLessonIClicker.Forms.FrmPages
{
    partial class FrmSchool
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSchool));
            this.dskpnl_Top = new DSkin.Controls.DSkinPanel();
            this.dskpic_teacherImage = new DSkin.Controls.DSkinPictureBox();
            this.dsklbl_Kid = new DSkin.Controls.DSkinLabel();
            this.dsklbl_TeacherName = new DSkin.Controls.DSkinLabel();
            this.dsklbl_Title = new DSkin.Controls.DSkinLabel();
            this.dSkinPanel2 = new DSkin.Controls.DSkinPanel();
            this.dsklst_Shool = new DSkin.Controls.DSkinListBox();
            this.dskpnl_Top.SuspendLayout();
            this.dSkinPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsklst_Shool)).BeginInit();
            this.SuspendLayout();
            // 
            // dskpnl_Top
            // 
            this.dskpnl_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(186)))), ((int)(((byte)(247)))));
            this.dskpnl_Top.Controls.Add(this.dskpic_teacherImage);
            this.dskpnl_Top.Controls.Add(this.dsklbl_Kid);
            this.dskpnl_Top.Controls.Add(this.dsklbl_TeacherName);
            this.dskpnl_Top.Controls.Add(this.dsklbl_Title);
            this.dskpnl_Top.Location = new System.Drawing.Point(0, 0);
            this.dskpnl_Top.Name = "dskpnl_Top";
            this.dskpnl_Top.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpnl_Top.RightBottom")));
            this.dskpnl_Top.Size = new System.Drawing.Size(481, 195);
            this.dskpnl_Top.TabIndex = 0;
            this.dskpnl_Top.Text = "dSkinPanel1";
            // 
            // dskpic_teacherImage
            // 
            this.dskpic_teacherImage.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.default_head_image;
            this.dskpic_teacherImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.dskpic_teacherImage.Image = null;
            this.dskpic_teacherImage.Images = null;
            this.dskpic_teacherImage.Location = new System.Drawing.Point(205, 33);
            this.dskpic_teacherImage.Name = "dskpic_teacherImage";
            this.dskpic_teacherImage.Size = new System.Drawing.Size(72, 72);
            this.dskpic_teacherImage.TabIndex = 3;
            this.dskpic_teacherImage.Text = "dSkinPictureBox1";
            // 
            // dsklbl_Kid
            // 
            this.dsklbl_Kid.AutoSize = false;
            this.dsklbl_Kid.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsklbl_Kid.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dsklbl_Kid.Location = new System.Drawing.Point(180, 141);
            this.dsklbl_Kid.Name = "dsklbl_Kid";
            this.dsklbl_Kid.Size = new System.Drawing.Size(121, 21);
            this.dsklbl_Kid.TabIndex = 2;
            this.dsklbl_Kid.Text = "Kid:";
            this.dsklbl_Kid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dsklbl_TeacherName
            // 
            this.dsklbl_TeacherName.AutoSize = false;
            this.dsklbl_TeacherName.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsklbl_TeacherName.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dsklbl_TeacherName.Location = new System.Drawing.Point(180, 111);
            this.dsklbl_TeacherName.Name = "dsklbl_TeacherName";
            this.dsklbl_TeacherName.Size = new System.Drawing.Size(121, 29);
            this.dsklbl_TeacherName.TabIndex = 1;
            this.dsklbl_TeacherName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dsklbl_Title
            // 
            this.dsklbl_Title.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsklbl_Title.ForeColor = System.Drawing.Color.White;
            this.dsklbl_Title.Location = new System.Drawing.Point(180, 3);
            this.dsklbl_Title.Name = "dsklbl_Title";
            this.dsklbl_Title.Size = new System.Drawing.Size(121, 24);
            this.dsklbl_Title.TabIndex = 0;
            this.dsklbl_Title.Text = "请选择您的学校";
            // 
            // dSkinPanel2
            // 
            this.dSkinPanel2.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel2.Controls.Add(this.dsklst_Shool);
            this.dSkinPanel2.Location = new System.Drawing.Point(0, 195);
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel2.RightBottom")));
            this.dSkinPanel2.Size = new System.Drawing.Size(480, 182);
            this.dSkinPanel2.TabIndex = 1;
            this.dSkinPanel2.Text = "dSkinPanel2";
            // 
            // dsklst_Shool
            // 
            this.dsklst_Shool.BackColor = System.Drawing.Color.Transparent;
            this.dsklst_Shool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dsklst_Shool.Location = new System.Drawing.Point(0, 0);
            this.dsklst_Shool.Name = "dsklst_Shool";
            this.dsklst_Shool.ScrollBarWidth = 12;
            this.dsklst_Shool.Size = new System.Drawing.Size(480, 182);
            this.dsklst_Shool.TabIndex = 1;
            this.dsklst_Shool.Value = 0D;
            // 
            // FrmSchool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(480, 384);
            this.Controls.Add(this.dSkinPanel2);
            this.Controls.Add(this.dskpnl_Top);
            this.EnableAnimation = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmSchool";
            this.Radius = 6;
            this.ShadowColor = System.Drawing.Color.Gray;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.Text = "";
            this.Load += new System.EventHandler(this.FrmSchool_Load);
            this.dskpnl_Top.ResumeLayout(false);
            this.dskpnl_Top.PerformLayout();
            this.dSkinPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dsklst_Shool)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinPanel dskpnl_Top;
        private DSkin.Controls.DSkinLabel dsklbl_Title;
        private DSkin.Controls.DSkinLabel dsklbl_Kid;
        private DSkin.Controls.DSkinLabel dsklbl_TeacherName;
        private DSkin.Controls.DSkinPanel dSkinPanel2;
        private DSkin.Controls.DSkinListBox dsklst_Shool;
        private DSkin.Controls.DSkinPictureBox dskpic_teacherImage;
    }
}
