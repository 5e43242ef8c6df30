namespace K12SmartLessonIClicker.Forms.FrmPages
{
    partial class FrmActivateNotification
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmActivateNotification));
            this.dskpnlUpdate = new DSkin.Controls.DSkinPanel();
            this.dsklblNewVersion = new DSkin.Controls.DSkinLabel();
            this.dskPicIcon = new DSkin.Controls.DSkinPictureBox();
            this.btnIgnore = new DSkin.Controls.DSkinButton();
            this.btnActivate = new DSkin.Controls.DSkinButton();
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
            this.dskpnlUpdate.Controls.Add(this.dsklblNewVersion);
            this.dskpnlUpdate.Controls.Add(this.dskPicIcon);
            this.dskpnlUpdate.Controls.Add(this.btnIgnore);
            this.dskpnlUpdate.Controls.Add(this.btnActivate);
            this.dskpnlUpdate.Controls.Add(this.dSkinPanel2);
            this.dskpnlUpdate.Font = new System.Drawing.Font("微软雅黑", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dskpnlUpdate.Location = new System.Drawing.Point(0, 0);
            this.dskpnlUpdate.Name = "dskpnlUpdate";
            this.dskpnlUpdate.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpnlUpdate.RightBottom")));
            this.dskpnlUpdate.Size = new System.Drawing.Size(526, 420);
            this.dskpnlUpdate.SudokuPartitionWidth = new System.Windows.Forms.Padding(0);
            this.dskpnlUpdate.TabIndex = 2;
            // 
            // dsklblNewVersion
            // 
            this.dsklblNewVersion.AutoSize = false;
            this.dsklblNewVersion.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsklblNewVersion.ForeColor = System.Drawing.Color.Gray;
            this.dsklblNewVersion.Location = new System.Drawing.Point(0, 285);
            this.dsklblNewVersion.Name = "dsklblNewVersion";
            this.dsklblNewVersion.Size = new System.Drawing.Size(526, 25);
            this.dsklblNewVersion.TabIndex = 14;
            this.dsklblNewVersion.Text = "软件未激活将无法使用答题功能，请立即激活";
            this.dsklblNewVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dskPicIcon
            // 
            this.dskPicIcon.BackColor = System.Drawing.Color.White;
            this.dskPicIcon.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.notify1;
            this.dskPicIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.dskPicIcon.Image = null;
            this.dskPicIcon.Images = null;
            this.dskPicIcon.Location = new System.Drawing.Point(77, 74);
            this.dskPicIcon.Name = "dskPicIcon";
            this.dskPicIcon.Size = new System.Drawing.Size(388, 194);
            this.dskPicIcon.TabIndex = 13;
            this.dskPicIcon.Text = "dSkinPictureBox1";
            // 
            // btnIgnore
            // 
            this.btnIgnore.AdaptImage = true;
            this.btnIgnore.BaseColor = System.Drawing.Color.White;
            this.btnIgnore.ButtonBorderColor = System.Drawing.Color.Gray;
            this.btnIgnore.ButtonBorderWidth = 1;
            this.btnIgnore.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnIgnore.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnIgnore.ForeColor = System.Drawing.Color.Black;
            this.btnIgnore.HoverColor = System.Drawing.Color.Empty;
            this.btnIgnore.HoverImage = null;
            this.btnIgnore.IsPureColor = true;
            this.btnIgnore.Location = new System.Drawing.Point(101, 346);
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.NormalImage = null;
            this.btnIgnore.PressColor = System.Drawing.Color.Empty;
            this.btnIgnore.PressedImage = null;
            this.btnIgnore.Radius = 10;
            this.btnIgnore.ShowButtonBorder = true;
            this.btnIgnore.Size = new System.Drawing.Size(140, 40);
            this.btnIgnore.TabIndex = 12;
            this.btnIgnore.Text = "不再提醒";
            this.btnIgnore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnIgnore.TextPadding = 0;
            this.btnIgnore.Click += new System.EventHandler(this.btnIgnore_Click);
            // 
            // btnActivate
            // 
            this.btnActivate.AdaptImage = true;
            this.btnActivate.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(255)))));
            this.btnActivate.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(255)))));
            this.btnActivate.ButtonBorderWidth = 1;
            this.btnActivate.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnActivate.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnActivate.ForeColor = System.Drawing.Color.White;
            this.btnActivate.HoverColor = System.Drawing.Color.Empty;
            this.btnActivate.HoverImage = null;
            this.btnActivate.IsPureColor = true;
            this.btnActivate.Location = new System.Drawing.Point(288, 346);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.NormalImage = null;
            this.btnActivate.PressColor = System.Drawing.Color.Empty;
            this.btnActivate.PressedImage = null;
            this.btnActivate.Radius = 10;
            this.btnActivate.ShowButtonBorder = true;
            this.btnActivate.Size = new System.Drawing.Size(140, 40);
            this.btnActivate.TabIndex = 4;
            this.btnActivate.Text = "立即激活";
            this.btnActivate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnActivate.TextPadding = 0;
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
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
            this.dSkinLabel1.Location = new System.Drawing.Point(210, 7);
            this.dSkinLabel1.Name = "dSkinLabel1";
            this.dSkinLabel1.Size = new System.Drawing.Size(123, 24);
            this.dSkinLabel1.TabIndex = 0;
            this.dSkinLabel1.Text = "软件未激活提醒";
            // 
            // FrmActivateNotification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(526, 420);
            this.Controls.Add(this.dskpnlUpdate);
            this.Name = "FrmActivateNotification";
            this.Radius = 10;
            this.ShadowColor = System.Drawing.Color.Gray;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.Text = "";
            this.TopMost = true;
            this.dskpnlUpdate.ResumeLayout(false);
            this.dSkinPanel2.ResumeLayout(false);
            this.dSkinPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinPanel dskpnlUpdate;
        private DSkin.Controls.DSkinButton btnActivate;
        private DSkin.Controls.DSkinPanel dSkinPanel2;
        private DSkin.Controls.DSkinButton dskbtn_Close;
        private DSkin.Controls.DSkinLabel dSkinLabel1;
        private DSkin.Controls.DSkinButton btnIgnore;
        private DSkin.Controls.DSkinPictureBox dskPicIcon;
        private DSkin.Controls.DSkinLabel dsklblNewVersion;
    }
}
