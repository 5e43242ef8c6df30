namespace K12SmartLessonIClicker.Forms.FrmPages
{
    partial class FrmUpdate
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUpdate));
            this.dskpnlUpdate = new DSkin.Controls.DSkinPanel();
            this.dskUpdateProgressBar = new DSkin.Controls.DSkinProgressBar();
            this.dskbtnUpdate = new DSkin.Controls.DSkinButton();
            this.dsklblVersion = new DSkin.Controls.DSkinLabel();
            this.dsklblNewVersion = new DSkin.Controls.DSkinLabel();
            this.dskPicIcon = new DSkin.Controls.DSkinPictureBox();
            this.dSkinPanel2 = new DSkin.Controls.DSkinPanel();
            this.dskbtn_Close = new DSkin.Controls.DSkinButton();
            this.dSkinLabel1 = new DSkin.Controls.DSkinLabel();
            this.dskpnlUpdate.SuspendLayout();
            this.dSkinPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dskpnlUpdate
            // 
            this.dskpnlUpdate.BackColor = System.Drawing.Color.White;
            this.dskpnlUpdate.Controls.Add(this.dskUpdateProgressBar);
            this.dskpnlUpdate.Controls.Add(this.dskbtnUpdate);
            this.dskpnlUpdate.Controls.Add(this.dsklblVersion);
            this.dskpnlUpdate.Controls.Add(this.dsklblNewVersion);
            this.dskpnlUpdate.Controls.Add(this.dskPicIcon);
            this.dskpnlUpdate.Controls.Add(this.dSkinPanel2);
            this.dskpnlUpdate.Font = new System.Drawing.Font("微软雅黑", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dskpnlUpdate.Location = new System.Drawing.Point(0, 0);
            this.dskpnlUpdate.Name = "dskpnlUpdate";
            this.dskpnlUpdate.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpnlUpdate.RightBottom")));
            this.dskpnlUpdate.Size = new System.Drawing.Size(526, 411);
            this.dskpnlUpdate.TabIndex = 1;
            // 
            // dskUpdateProgressBar
            // 
            this.dskUpdateProgressBar.AutoSize = false;
            this.dskUpdateProgressBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.dskUpdateProgressBar.DuiBackgroundRender.BorderColor = System.Drawing.Color.Silver;
            this.dskUpdateProgressBar.DuiBackgroundRender.Radius = 10;
            this.dskUpdateProgressBar.DuiBackgroundRender.RenderBorders = true;
            this.dskUpdateProgressBar.Font = new System.Drawing.Font("微软雅黑", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dskUpdateProgressBar.ForeColor = System.Drawing.Color.White;
            this.dskUpdateProgressBar.ForeColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(155)))), ((int)(((byte)(255)))))};
            this.dskUpdateProgressBar.ForeColorsAngle = 90F;
            this.dskUpdateProgressBar.IsDrawText = true;
            this.dskUpdateProgressBar.Location = new System.Drawing.Point(44, 254);
            this.dskUpdateProgressBar.Name = "dskUpdateProgressBar";
            this.dskUpdateProgressBar.Size = new System.Drawing.Size(438, 10);
            this.dskUpdateProgressBar.TabIndex = 11;
            this.dskUpdateProgressBar.Text = "0%";
            this.dskUpdateProgressBar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskUpdateProgressBar.TextEffect = DSkin.DirectUI.TextEffects.Shadow;
            this.dskUpdateProgressBar.Visible = false;
            // 
            // dskbtnUpdate
            // 
            this.dskbtnUpdate.AdaptImage = true;
            this.dskbtnUpdate.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(255)))));
            this.dskbtnUpdate.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(255)))));
            this.dskbtnUpdate.ButtonBorderWidth = 1;
            this.dskbtnUpdate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtnUpdate.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dskbtnUpdate.ForeColor = System.Drawing.Color.White;
            this.dskbtnUpdate.HoverColor = System.Drawing.Color.Empty;
            this.dskbtnUpdate.HoverImage = null;
            this.dskbtnUpdate.IsPureColor = true;
            this.dskbtnUpdate.Location = new System.Drawing.Point(193, 301);
            this.dskbtnUpdate.Name = "dskbtnUpdate";
            this.dskbtnUpdate.NormalImage = null;
            this.dskbtnUpdate.PressColor = System.Drawing.Color.Empty;
            this.dskbtnUpdate.PressedImage = null;
            this.dskbtnUpdate.Radius = 10;
            this.dskbtnUpdate.ShowButtonBorder = true;
            this.dskbtnUpdate.Size = new System.Drawing.Size(140, 40);
            this.dskbtnUpdate.TabIndex = 4;
            this.dskbtnUpdate.Text = "更新";
            this.dskbtnUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtnUpdate.TextPadding = 0;
            this.dskbtnUpdate.Click += new System.EventHandler(this.dskbtnUpdate_Click);
            // 
            // dsklblVersion
            // 
            this.dsklblVersion.AutoSize = false;
            this.dsklblVersion.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dsklblVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(117)))), ((int)(((byte)(117)))));
            this.dsklblVersion.Location = new System.Drawing.Point(0, 208);
            this.dsklblVersion.Name = "dsklblVersion";
            this.dsklblVersion.Size = new System.Drawing.Size(526, 19);
            this.dsklblVersion.TabIndex = 3;
            this.dsklblVersion.Text = "当前版本 1.1.2 (4569)";
            this.dsklblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dsklblNewVersion
            // 
            this.dsklblNewVersion.AutoSize = false;
            this.dsklblNewVersion.Font = new System.Drawing.Font("微软雅黑", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsklblNewVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.dsklblNewVersion.Location = new System.Drawing.Point(0, 180);
            this.dsklblNewVersion.Name = "dsklblNewVersion";
            this.dsklblNewVersion.Size = new System.Drawing.Size(526, 25);
            this.dsklblNewVersion.TabIndex = 2;
            this.dsklblNewVersion.Text = "检测到新版本 V2.0.0，是否更新？";
            this.dsklblNewVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dskPicIcon
            // 
            this.dskPicIcon.BackColor = System.Drawing.Color.White;
            this.dskPicIcon.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.red_icon;
            this.dskPicIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.dskPicIcon.Image = null;
            this.dskPicIcon.Images = null;
            this.dskPicIcon.Location = new System.Drawing.Point(231, 99);
            this.dskPicIcon.Name = "dskPicIcon";
            this.dskPicIcon.Size = new System.Drawing.Size(64, 64);
            this.dskPicIcon.TabIndex = 1;
            this.dskPicIcon.Text = "dSkinPictureBox1";
            // 
            // dSkinPanel2
            // 
            this.dSkinPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dSkinPanel2.Borders.BottomColor = System.Drawing.Color.LightGray;
            this.dSkinPanel2.Controls.Add(this.dskbtn_Close);
            this.dSkinPanel2.Controls.Add(this.dSkinLabel1);
            this.dSkinPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.dSkinPanel2.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel2.RightBottom")));
            this.dSkinPanel2.Size = new System.Drawing.Size(526, 34);
            this.dSkinPanel2.TabIndex = 0;
            this.dSkinPanel2.Text = "dSkinPanel2";
            // 
            // dskbtn_Close
            // 
            this.dskbtn_Close.AdaptImage = true;
            this.dskbtn_Close.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.close_gary;
            this.dskbtn_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dskbtn_Close.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtn_Close.ButtonBorderColor = System.Drawing.Color.Gray;
            this.dskbtn_Close.ButtonBorderWidth = 1;
            this.dskbtn_Close.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_Close.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_Close.HoverImage = null;
            this.dskbtn_Close.IsPureColor = true;
            this.dskbtn_Close.Location = new System.Drawing.Point(491, 3);
            this.dskbtn_Close.Name = "dskbtn_Close";
            this.dskbtn_Close.NormalImage = null;
            this.dskbtn_Close.PressColor = System.Drawing.Color.Empty;
            this.dskbtn_Close.PressedImage = null;
            this.dskbtn_Close.Radius = 10;
            this.dskbtn_Close.ShowButtonBorder = false;
            this.dskbtn_Close.Size = new System.Drawing.Size(28, 28);
            this.dskbtn_Close.TabIndex = 1;
            this.dskbtn_Close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_Close.TextPadding = 0;
            this.dskbtn_Close.Click += new System.EventHandler(this.dskbtn_Close_Click);
            // 
            // dSkinLabel1
            // 
            this.dSkinLabel1.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dSkinLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.dSkinLabel1.Location = new System.Drawing.Point(238, 8);
            this.dSkinLabel1.Name = "dSkinLabel1";
            this.dSkinLabel1.Size = new System.Drawing.Size(58, 19);
            this.dSkinLabel1.TabIndex = 0;
            this.dSkinLabel1.Text = "版本更新";
            // 
            // FrmUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(526, 411);
            this.Controls.Add(this.dskpnlUpdate);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmUpdate";
            this.Radius = 10;
            this.ShadowColor = System.Drawing.Color.Gray;
            this.ShadowWidth = 18;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.Text = "";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmUpdate_FormClosing);
            this.Load += new System.EventHandler(this.FrmUpdate_Load);
            this.dskpnlUpdate.ResumeLayout(false);
            this.dSkinPanel2.ResumeLayout(false);
            this.dSkinPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private DSkin.Controls.DSkinPanel dskpnlUpdate;
        private DSkin.Controls.DSkinProgressBar dskUpdateProgressBar;
        private DSkin.Controls.DSkinButton dskbtnUpdate;
        private DSkin.Controls.DSkinLabel dsklblVersion;
        private DSkin.Controls.DSkinLabel dsklblNewVersion;
        private DSkin.Controls.DSkinPictureBox dskPicIcon;
        private DSkin.Controls.DSkinPanel dSkinPanel2;
        private DSkin.Controls.DSkinLabel dSkinLabel1;
        private DSkin.Controls.DSkinButton dskbtn_Close;

    }
}
