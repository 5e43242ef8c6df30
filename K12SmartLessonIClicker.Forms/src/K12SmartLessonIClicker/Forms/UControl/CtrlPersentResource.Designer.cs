namespace K12SmartLessonIClicker.Forms.UControl
{
    partial class CtrlPersentResource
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.dskpic_Resourec = new DSkin.Controls.DSkinPictureBox();
            this.dsklbl_ResourceName = new DSkin.Controls.DSkinLabel();
            this.dsklbl_Information = new DSkin.Controls.DSkinLabel();
            this.dskbtn_DeleteResource = new DSkin.Controls.DSkinButton();
            this.dskpic_New = new DSkin.Controls.DSkinPictureBox();
            this.SuspendLayout();
            // 
            // dskpic_Resourec
            // 
            this.dskpic_Resourec.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.file_xiti;
            this.dskpic_Resourec.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.dskpic_Resourec.Image = null;
            this.dskpic_Resourec.Images = null;
            this.dskpic_Resourec.Location = new System.Drawing.Point(14, 12);
            this.dskpic_Resourec.Name = "dskpic_Resourec";
            this.dskpic_Resourec.Size = new System.Drawing.Size(44, 58);
            this.dskpic_Resourec.TabIndex = 0;
            this.dskpic_Resourec.Text = "dSkinPictureBox1";
            this.dskpic_Resourec.Click += new System.EventHandler(this.dskpic_Resourec_Click);
            // 
            // dsklbl_ResourceName
            // 
            this.dsklbl_ResourceName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsklbl_ResourceName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.dsklbl_ResourceName.Location = new System.Drawing.Point(64, 18);
            this.dsklbl_ResourceName.Name = "dsklbl_ResourceName";
            this.dsklbl_ResourceName.Size = new System.Drawing.Size(268, 24);
            this.dsklbl_ResourceName.TabIndex = 1;
            this.dsklbl_ResourceName.Text = "2.6 有理数加法的远算律-课件1.ppt";
            this.dsklbl_ResourceName.Click += new System.EventHandler(this.dsklbl_ResourceName_Click);
            // 
            // dsklbl_Information
            // 
            this.dsklbl_Information.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsklbl_Information.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
            this.dsklbl_Information.Location = new System.Drawing.Point(68, 47);
            this.dsklbl_Information.Name = "dsklbl_Information";
            this.dsklbl_Information.Size = new System.Drawing.Size(150, 21);
            this.dsklbl_Information.TabIndex = 2;
            this.dsklbl_Information.Text = "2018-12-2 13:30  6题";
            // 
            // dskbtn_DeleteResource
            // 
            this.dskbtn_DeleteResource.AdaptImage = true;
            this.dskbtn_DeleteResource.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtn_DeleteResource.ButtonBorderColor = System.Drawing.Color.LightGray;
            this.dskbtn_DeleteResource.ButtonBorderWidth = 1;
            this.dskbtn_DeleteResource.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_DeleteResource.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dskbtn_DeleteResource.ForeColor = System.Drawing.Color.DodgerBlue;
            this.dskbtn_DeleteResource.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_DeleteResource.HoverImage = null;
            this.dskbtn_DeleteResource.IsPureColor = true;
            this.dskbtn_DeleteResource.Location = new System.Drawing.Point(821, -1);
            this.dskbtn_DeleteResource.Name = "dskbtn_DeleteResource";
            this.dskbtn_DeleteResource.NormalImage = null;
            this.dskbtn_DeleteResource.PressColor = System.Drawing.Color.Empty;
            this.dskbtn_DeleteResource.PressedImage = null;
            this.dskbtn_DeleteResource.Radius = 4;
            this.dskbtn_DeleteResource.ShowButtonBorder = true;
            this.dskbtn_DeleteResource.Size = new System.Drawing.Size(80, 90);
            this.dskbtn_DeleteResource.TabIndex = 3;
            this.dskbtn_DeleteResource.Text = "删除";
            this.dskbtn_DeleteResource.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_DeleteResource.TextPadding = 0;
            this.dskbtn_DeleteResource.Click += new System.EventHandler(this.dskbtn_DeleteResource_Click);
            // 
            // dskpic_New
            // 
            this.dskpic_New.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.resource_new;
            this.dskpic_New.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dskpic_New.Image = null;
            this.dskpic_New.Images = null;
            this.dskpic_New.Location = new System.Drawing.Point(334, 14);
            this.dskpic_New.Name = "dskpic_New";
            this.dskpic_New.Size = new System.Drawing.Size(20, 24);
            this.dskpic_New.TabIndex = 4;
            this.dskpic_New.Text = "dSkinPictureBox1";
            // 
            // CtrlPersentResource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.Borders.AllColor = System.Drawing.Color.LightGray;
            this.Borders.BottomColor = System.Drawing.Color.LightGray;
            this.Borders.LeftColor = System.Drawing.Color.LightGray;
            this.Borders.RightColor = System.Drawing.Color.LightGray;
            this.Borders.TopColor = System.Drawing.Color.LightGray;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.dskpic_New);
            this.Controls.Add(this.dskbtn_DeleteResource);
            this.Controls.Add(this.dsklbl_Information);
            this.Controls.Add(this.dsklbl_ResourceName);
            this.Controls.Add(this.dskpic_Resourec);
            this.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.Name = "CtrlPersentResource";
            this.Size = new System.Drawing.Size(900, 88);
            this.Load += new System.EventHandler(this.CtrlPersentResource_Load);
            this.Click += new System.EventHandler(this.CtrlPersentResource_Click);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.CtrlPersentResource_MouseDoubleClick);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DSkin.Controls.DSkinPictureBox dskpic_Resourec;
        private DSkin.Controls.DSkinLabel dsklbl_ResourceName;
        private DSkin.Controls.DSkinLabel dsklbl_Information;
        private DSkin.Controls.DSkinButton dskbtn_DeleteResource;
        private DSkin.Controls.DSkinPictureBox dskpic_New;
    }
}
