namespace K12SmartLessonIClicker.Forms.FrmComponent
{
    partial class FrmLocalityList
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLocalityList));
            this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
            this.dskbtn_Close = new DSkin.Controls.DSkinButton();
            this.dSkinLabel1 = new DSkin.Controls.DSkinLabel();
            this.dskbtn_Confirm = new DSkin.Controls.DSkinButton();
            this.dskpnl_AreaName = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.dSkinPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dSkinPanel1
            // 
            this.dSkinPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.dSkinPanel1.Controls.Add(this.dskbtn_Close);
            this.dSkinPanel1.Controls.Add(this.dSkinLabel1);
            this.dSkinPanel1.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel1.RightBottom")));
            this.dSkinPanel1.Size = new System.Drawing.Size(530, 43);
            this.dSkinPanel1.TabIndex = 0;
            this.dSkinPanel1.Text = "dSkinPanel1";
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
            this.dskbtn_Close.Location = new System.Drawing.Point(486, 0);
            this.dskbtn_Close.Name = "dskbtn_Close";
            this.dskbtn_Close.NormalImage = null;
            this.dskbtn_Close.PressColor = System.Drawing.Color.Empty;
            this.dskbtn_Close.PressedImage = null;
            this.dskbtn_Close.Radius = 10;
            this.dskbtn_Close.ShowButtonBorder = false;
            this.dskbtn_Close.Size = new System.Drawing.Size(37, 40);
            this.dskbtn_Close.TabIndex = 1;
            this.dskbtn_Close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_Close.TextPadding = 0;
            this.dskbtn_Close.Click += new System.EventHandler(this.dskbtn_Close_Click);
            // 
            // dSkinLabel1
            // 
            this.dSkinLabel1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dSkinLabel1.Location = new System.Drawing.Point(220, 10);
            this.dSkinLabel1.Name = "dSkinLabel1";
            this.dSkinLabel1.Size = new System.Drawing.Size(110, 29);
            this.dSkinLabel1.TabIndex = 0;
            this.dSkinLabel1.Text = "请选择城市";
            // 
            // dskbtn_Confirm
            // 
            this.dskbtn_Confirm.AdaptImage = true;
            this.dskbtn_Confirm.BaseColor = System.Drawing.Color.DodgerBlue;
            this.dskbtn_Confirm.ButtonBorderColor = System.Drawing.Color.Gray;
            this.dskbtn_Confirm.ButtonBorderWidth = 0;
            this.dskbtn_Confirm.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_Confirm.EffectValue = 0;
            this.dskbtn_Confirm.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dskbtn_Confirm.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dskbtn_Confirm.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_Confirm.HoverImage = null;
            this.dskbtn_Confirm.IsPureColor = true;
            this.dskbtn_Confirm.Location = new System.Drawing.Point(195, 369);
            this.dskbtn_Confirm.Name = "dskbtn_Confirm";
            this.dskbtn_Confirm.NormalImage = null;
            this.dskbtn_Confirm.PressColor = System.Drawing.Color.Empty;
            this.dskbtn_Confirm.PressedImage = null;
            this.dskbtn_Confirm.Radius = 10;
            this.dskbtn_Confirm.ShowButtonBorder = true;
            this.dskbtn_Confirm.Size = new System.Drawing.Size(140, 40);
            this.dskbtn_Confirm.TabIndex = 11;
            this.dskbtn_Confirm.Text = "确认";
            this.dskbtn_Confirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_Confirm.TextPadding = 0;
            this.dskbtn_Confirm.Click += new System.EventHandler(this.dskbtn_Confirm_Click);
            // 
            // dskpnl_AreaName
            // 
            this.dskpnl_AreaName.BackColor = System.Drawing.Color.Transparent;
            this.dskpnl_AreaName.BitmapCache = false;
            this.dskpnl_AreaName.Location = new System.Drawing.Point(33, 88);
            this.dskpnl_AreaName.Name = "dskpnl_AreaName";
            this.dskpnl_AreaName.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpnl_AreaName.RightBottom")));
            this.dskpnl_AreaName.Size = new System.Drawing.Size(465, 260);
            this.dskpnl_AreaName.TabIndex = 12;
            // 
            // FrmLocalityList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderColor = System.Drawing.Color.DarkGray;
            this.BorderWidth = 2;
            this.CanResize = false;
            this.CaptionHeight = 4;
            this.CaptionShowMode = DSkin.TextShowModes.None;
            this.ClientSize = new System.Drawing.Size(530, 430);
            this.CloseBox.HoverImage = ((System.Drawing.Image)(resources.GetObject("FrmLocalityList.CloseBox.HoverImage")));
            this.CloseBox.NormalImage = ((System.Drawing.Image)(resources.GetObject("FrmLocalityList.CloseBox.NormalImage")));
            this.CloseBox.PressImage = ((System.Drawing.Image)(resources.GetObject("FrmLocalityList.CloseBox.PressImage")));
            this.CloseBox.Size = new System.Drawing.Size(0, 0);
            this.ControlBox = false;
            this.Controls.Add(this.dskpnl_AreaName);
            this.Controls.Add(this.dskbtn_Confirm);
            this.Controls.Add(this.dSkinPanel1);
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.MaxBox.HoverImage = ((System.Drawing.Image)(resources.GetObject("FrmLocalityList.MaxBox.HoverImage")));
            this.MaxBox.NormalImage = ((System.Drawing.Image)(resources.GetObject("FrmLocalityList.MaxBox.NormalImage")));
            this.MaxBox.PressImage = ((System.Drawing.Image)(resources.GetObject("FrmLocalityList.MaxBox.PressImage")));
            this.MaxBox.Size = new System.Drawing.Size(27, 22);
            this.MinBox.HoverImage = ((System.Drawing.Image)(resources.GetObject("FrmLocalityList.MinBox.HoverImage")));
            this.MinBox.NormalImage = ((System.Drawing.Image)(resources.GetObject("FrmLocalityList.MinBox.NormalImage")));
            this.MinBox.PressImage = ((System.Drawing.Image)(resources.GetObject("FrmLocalityList.MinBox.PressImage")));
            this.MinBox.Size = new System.Drawing.Size(27, 22);
            this.MinimizeBox = false;
            this.MoveMode = DSkin.Forms.MoveModes.None;
            this.Name = "FrmLocalityList";
            this.NormalBox.HoverImage = ((System.Drawing.Image)(resources.GetObject("FrmLocalityList.NormalBox.HoverImage")));
            this.NormalBox.NormalImage = ((System.Drawing.Image)(resources.GetObject("FrmLocalityList.NormalBox.NormalImage")));
            this.NormalBox.PressImage = ((System.Drawing.Image)(resources.GetObject("FrmLocalityList.NormalBox.PressImage")));
            this.NormalBox.Size = new System.Drawing.Size(27, 22);
            this.Radius = 8;
            this.ShadowColor = System.Drawing.Color.LightGray;
            this.ShadowWidth = 10;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowSystemButtons = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "";
            this.Deactivate += new System.EventHandler(this.FrmLocalityList_Deactivate);
            this.Load += new System.EventHandler(this.FrmLocalityList_Load);
            this.dSkinPanel1.ResumeLayout(false);
            this.dSkinPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinPanel dSkinPanel1;
        private DSkin.Controls.DSkinLabel dSkinLabel1;
        private DSkin.Controls.DSkinButton dskbtn_Confirm;
        private DSkin.Controls.DSkinFlowLayoutPanel dskpnl_AreaName;
        private DSkin.Controls.DSkinButton dskbtn_Close;
    }
}
