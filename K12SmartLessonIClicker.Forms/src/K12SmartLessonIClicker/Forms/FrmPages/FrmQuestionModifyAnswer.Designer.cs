namespace K12SmartLessonIClicker.Forms.FrmPages
{
    partial class FrmQuestionModifyAnswer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmQuestionModifyAnswer));
            this.dskbtnSave = new DSkin.Controls.DSkinButton();
            this.CustomQuestionGroup = new K12SmartLessonIClicker.Forms.UserControls.CtrlCustomQuestionGroup();
            this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
            this.dskCheckShared = new DSkin.Controls.DSkinCheckBox();
            this.dSkinPanel2 = new DSkin.Controls.DSkinPanel();
            this.dskpnlCenter = new DSkin.Controls.DSkinPanel();
            this.dskpnl_Control.SuspendLayout();
            this.dSkinPanel1.SuspendLayout();
            this.dSkinPanel2.SuspendLayout();
            this.dskpnlCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // dskpnl_Control
            // 
            this.dskpnl_Control.Controls.Add(this.dskpnlCenter);
            this.dskpnl_Control.Location = new System.Drawing.Point(0, 120);
            this.dskpnl_Control.Size = new System.Drawing.Size(1439, 747);
            // 
            // dskbtnSave
            // 
            this.dskbtnSave.AdaptImage = true;
            this.dskbtnSave.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(255)))));
            this.dskbtnSave.ButtonBorderColor = System.Drawing.Color.Gray;
            this.dskbtnSave.ButtonBorderWidth = 1;
            this.dskbtnSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtnSave.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dskbtnSave.ForeColor = System.Drawing.Color.White;
            this.dskbtnSave.HoverColor = System.Drawing.Color.Empty;
            this.dskbtnSave.HoverImage = null;
            this.dskbtnSave.IsPureColor = true;
            this.dskbtnSave.Location = new System.Drawing.Point(424, 5);
            this.dskbtnSave.Name = "dskbtnSave";
            this.dskbtnSave.NormalImage = null;
            this.dskbtnSave.PressColor = System.Drawing.Color.Empty;
            this.dskbtnSave.PressedImage = null;
            this.dskbtnSave.Radius = 10;
            this.dskbtnSave.ShowButtonBorder = false;
            this.dskbtnSave.Size = new System.Drawing.Size(140, 40);
            this.dskbtnSave.TabIndex = 5;
            this.dskbtnSave.Text = "修改答案";
            this.dskbtnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtnSave.TextPadding = 0;
            this.dskbtnSave.Click += new System.EventHandler(this.dskbtnSave_Click);
            // 
            // CustomQuestionGroup
            // 
            this.CustomQuestionGroup.BackColor = System.Drawing.Color.White;
            this.CustomQuestionGroup.BitmapCache = false;
            this.CustomQuestionGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomQuestionGroup.Location = new System.Drawing.Point(230, 30);
            this.CustomQuestionGroup.Margin = new System.Windows.Forms.Padding(0);
            this.CustomQuestionGroup.Name = "CustomQuestionGroup";
            this.CustomQuestionGroup.RightBottom = ((System.Drawing.Image)(resources.GetObject("CustomQuestionGroup.RightBottom")));
            this.CustomQuestionGroup.Size = new System.Drawing.Size(524, 306);
            this.CustomQuestionGroup.TabIndex = 4;
            // 
            // dSkinPanel1
            // 
            this.dSkinPanel1.BackColor = System.Drawing.Color.White;
            this.dSkinPanel1.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.dSkinPanel1.Controls.Add(this.dskCheckShared);
            this.dSkinPanel1.Controls.Add(this.CustomQuestionGroup);
            this.dSkinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinPanel1.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.Padding = new System.Windows.Forms.Padding(230, 30, 233, 5);
            this.dSkinPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel1.RightBottom")));
            this.dSkinPanel1.Size = new System.Drawing.Size(987, 341);
            this.dSkinPanel1.TabIndex = 6;
            this.dSkinPanel1.Text = "dSkinPanel1";
            // 
            // dskCheckShared
            // 
            this.dskCheckShared.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dskCheckShared.Checked = false;
            this.dskCheckShared.CheckFlagColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(255)))));
            this.dskCheckShared.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.dskCheckShared.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.dskCheckShared.CheckRectBackColorHighLight = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(239)))), ((int)(((byte)(219)))));
            this.dskCheckShared.CheckRectBackColorNormal = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(239)))), ((int)(((byte)(219)))));
            this.dskCheckShared.CheckRectBackColorPressed = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(226)))), ((int)(((byte)(188)))));
            this.dskCheckShared.CheckRectColor = System.Drawing.Color.DodgerBlue;
            this.dskCheckShared.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.dskCheckShared.CheckRectWidth = 14;
            this.dskCheckShared.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.dskCheckShared.Enabled = false;
            this.dskCheckShared.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dskCheckShared.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dskCheckShared.InnerPaddingWidth = 2;
            this.dskCheckShared.InnerRectInflate = 3;
            this.dskCheckShared.Location = new System.Drawing.Point(230, 3);
            this.dskCheckShared.Name = "dskCheckShared";
            this.dskCheckShared.Size = new System.Drawing.Size(351, 25);
            this.dskCheckShared.SpaceBetweenCheckMarkAndText = 3;
            this.dskCheckShared.TabIndex = 5;
            this.dskCheckShared.Text = "共享（共享后同年级同学科任教老师都能使用）";
            this.dskCheckShared.TextColorDisabled = System.Drawing.Color.Gray;
            this.dskCheckShared.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // dSkinPanel2
            // 
            this.dSkinPanel2.BackColor = System.Drawing.Color.White;
            this.dSkinPanel2.Controls.Add(this.dskbtnSave);
            this.dSkinPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dSkinPanel2.Location = new System.Drawing.Point(0, 341);
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel2.RightBottom")));
            this.dSkinPanel2.Size = new System.Drawing.Size(987, 50);
            this.dSkinPanel2.TabIndex = 7;
            this.dSkinPanel2.Text = "dSkinPanel2";
            // 
            // dskpnlCenter
            // 
            this.dskpnlCenter.BackColor = System.Drawing.Color.Transparent;
            this.dskpnlCenter.Controls.Add(this.dSkinPanel1);
            this.dskpnlCenter.Controls.Add(this.dSkinPanel2);
            this.dskpnlCenter.Location = new System.Drawing.Point(56, 16);
            this.dskpnlCenter.Name = "dskpnlCenter";
            this.dskpnlCenter.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpnlCenter.RightBottom")));
            this.dskpnlCenter.Size = new System.Drawing.Size(987, 391);
            this.dskpnlCenter.TabIndex = 8;
            this.dskpnlCenter.Text = "dSkinPanel3";
            // 
            // FrmQuestionModifyAnswer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(1447, 879);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmQuestionModifyAnswer";
            this.ShowIcon = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmQuestionModifyAnswer_FormClosing);
            this.Load += new System.EventHandler(this.FrmQuestionModifyAnswer_Load);
            this.dskpnl_Control.ResumeLayout(false);
            this.dSkinPanel1.ResumeLayout(false);
            this.dSkinPanel1.PerformLayout();
            this.dSkinPanel2.ResumeLayout(false);
            this.dskpnlCenter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DSkin.Controls.DSkinButton dskbtnSave;
        private K12SmartLessonIClicker.Forms.UserControls.CtrlCustomQuestionGroup CustomQuestionGroup;
        private DSkin.Controls.DSkinPanel dSkinPanel1;
        private DSkin.Controls.DSkinPanel dSkinPanel2;
        private DSkin.Controls.DSkinPanel dskpnlCenter;
        private DSkin.Controls.DSkinCheckBox dskCheckShared;
    }
}
