namespace K12SmartLessonIClicker.Forms.FrmPages
{
    partial class FrmQuestionCustom
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DSkin.Controls.DSkinPanel dskpanelcenter2;
        private DSkin.Controls.DSkinPanel dskpnlLeft;
        private UserControls.CtrlFlowLayout FlowQuestionTypeList;
        private DSkin.Controls.DSkinButton dskbtnEdit;
        private DSkin.Controls.DSkinButton btnAddJudge;
        private DSkin.Controls.DSkinButton btnAddChoice;
        private DSkin.Controls.DSkinTextBox dsktxtEditTitle;
        private DSkin.Controls.DSkinButton dskbtnSave;
        private DSkin.Controls.DSkinLabel dsklblTitle;
        private UserControls.CtrlCustomQuestionGroup CustomQuestionGroup;
        private DSkin.Controls.DSkinPanel dSkinPanel1;
        private DSkin.Controls.DSkinPanel dSkinPanel3;
        private DSkin.Controls.DSkinPanel dSkinPanel2;
        private DSkin.Controls.DSkinPanel dskpnlLeftTop;
        private DSkin.Controls.DSkinPanel dSkinPanel5;
        private System.Windows.Forms.CheckBox dskchkIsScore;
        private System.Windows.Forms.CheckBox Cbx_IsShare;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmQuestionCustom));
            this.dskpanelcenter2 = new DSkin.Controls.DSkinPanel();
            this.dSkinPanel3 = new DSkin.Controls.DSkinPanel();
            this.CustomQuestionGroup = new K12SmartLessonIClicker.Forms.UserControls.CtrlCustomQuestionGroup();
            this.dSkinPanel2 = new DSkin.Controls.DSkinPanel();
            this.dskbtnSave = new DSkin.Controls.DSkinButton();
            this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
            this.dsklblTitle = new DSkin.Controls.DSkinLabel();
            this.dskpnlLeft = new DSkin.Controls.DSkinPanel();
            this.dSkinPanel5 = new DSkin.Controls.DSkinPanel();
            this.FlowQuestionTypeList = new K12SmartLessonIClicker.Forms.UserControls.CtrlFlowLayout();
            this.dskpnlLeftTop = new DSkin.Controls.DSkinPanel();
            this.Cbx_IsShare = new System.Windows.Forms.CheckBox();
            this.dskchkIsScore = new System.Windows.Forms.CheckBox();
            this.dskbtnEdit = new DSkin.Controls.DSkinButton();
            this.dsktxtEditTitle = new DSkin.Controls.DSkinTextBox();
            this.btnAddJudge = new DSkin.Controls.DSkinButton();
            this.btnAddChoice = new DSkin.Controls.DSkinButton();
            this.dskpnl_Control.SuspendLayout();
            this.dskpanelcenter2.SuspendLayout();
            this.dSkinPanel3.SuspendLayout();
            this.dSkinPanel2.SuspendLayout();
            this.dSkinPanel1.SuspendLayout();
            this.dskpnlLeft.SuspendLayout();
            this.dSkinPanel5.SuspendLayout();
            this.dskpnlLeftTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // dskpnl_Control
            // 
            this.dskpnl_Control.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dskpnl_Control.Controls.Add(this.dskpanelcenter2);
            this.dskpnl_Control.Location = new System.Drawing.Point(0, 120);
            this.dskpnl_Control.Size = new System.Drawing.Size(1439, 747);
            // 
            // dskpanelcenter2
            // 
            this.dskpanelcenter2.BackColor = System.Drawing.Color.White;
            this.dskpanelcenter2.Controls.Add(this.dSkinPanel3);
            this.dskpanelcenter2.Controls.Add(this.dSkinPanel2);
            this.dskpanelcenter2.Controls.Add(this.dSkinPanel1);
            this.dskpanelcenter2.Controls.Add(this.dskpnlLeft);
            this.dskpanelcenter2.Location = new System.Drawing.Point(167, 28);
            this.dskpanelcenter2.Name = "dskpanelcenter2";
            this.dskpanelcenter2.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpanelcenter2.RightBottom")));
            this.dskpanelcenter2.Size = new System.Drawing.Size(1200, 691);
            this.dskpanelcenter2.TabIndex = 0;
            this.dskpanelcenter2.Text = "dSkinPanel2";
            // 
            // dSkinPanel3
            // 
            this.dSkinPanel3.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel3.Controls.Add(this.CustomQuestionGroup);
            this.dSkinPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinPanel3.Location = new System.Drawing.Point(600, 50);
            this.dSkinPanel3.Name = "dSkinPanel3";
            this.dSkinPanel3.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel3.RightBottom")));
            this.dSkinPanel3.Size = new System.Drawing.Size(600, 591);
            this.dSkinPanel3.TabIndex = 5;
            this.dSkinPanel3.Text = "dSkinPanel3";
            // 
            // CustomQuestionGroup
            // 
            this.CustomQuestionGroup.BackColor = System.Drawing.Color.Transparent;
            this.CustomQuestionGroup.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.right_text;
            this.CustomQuestionGroup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.CustomQuestionGroup.BitmapCache = false;
            this.CustomQuestionGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomQuestionGroup.Location = new System.Drawing.Point(0, 0);
            this.CustomQuestionGroup.Margin = new System.Windows.Forms.Padding(0);
            this.CustomQuestionGroup.Name = "CustomQuestionGroup";
            this.CustomQuestionGroup.Padding = new System.Windows.Forms.Padding(50, 20, 0, 0);
            this.CustomQuestionGroup.RightBottom = ((System.Drawing.Image)(resources.GetObject("CustomQuestionGroup.RightBottom")));
            this.CustomQuestionGroup.Size = new System.Drawing.Size(600, 591);
            this.CustomQuestionGroup.TabIndex = 3;
            // 
            // dSkinPanel2
            // 
            this.dSkinPanel2.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel2.Borders.TopColor = System.Drawing.Color.LightGray;
            this.dSkinPanel2.Controls.Add(this.dskbtnSave);
            this.dSkinPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dSkinPanel2.Location = new System.Drawing.Point(600, 641);
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel2.RightBottom")));
            this.dSkinPanel2.Size = new System.Drawing.Size(600, 50);
            this.dSkinPanel2.TabIndex = 4;
            this.dSkinPanel2.Text = "dSkinPanel2";
            // 
            // dskbtnSave
            // 
            this.dskbtnSave.AdaptImage = true;
            this.dskbtnSave.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(255)))));
            this.dskbtnSave.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(255)))));
            this.dskbtnSave.ButtonBorderWidth = 1;
            this.dskbtnSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtnSave.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dskbtnSave.ForeColor = System.Drawing.Color.White;
            this.dskbtnSave.HoverColor = System.Drawing.Color.Empty;
            this.dskbtnSave.HoverImage = null;
            this.dskbtnSave.IsPureColor = true;
            this.dskbtnSave.Location = new System.Drawing.Point(230, 5);
            this.dskbtnSave.Name = "dskbtnSave";
            this.dskbtnSave.NormalImage = null;
            this.dskbtnSave.PressColor = System.Drawing.Color.Empty;
            this.dskbtnSave.PressedImage = null;
            this.dskbtnSave.Radius = 10;
            this.dskbtnSave.ShowButtonBorder = true;
            this.dskbtnSave.Size = new System.Drawing.Size(140, 40);
            this.dskbtnSave.TabIndex = 2;
            this.dskbtnSave.Text = "保存习题";
            this.dskbtnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtnSave.TextPadding = 0;
            this.dskbtnSave.Click += new System.EventHandler(this.dskbtnSave_Click);
            // 
            // dSkinPanel1
            // 
            this.dSkinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel1.Borders.BottomColor = System.Drawing.Color.LightGray;
            this.dSkinPanel1.Controls.Add(this.dsklblTitle);
            this.dSkinPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dSkinPanel1.Location = new System.Drawing.Point(600, 0);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel1.RightBottom")));
            this.dSkinPanel1.Size = new System.Drawing.Size(600, 50);
            this.dSkinPanel1.TabIndex = 3;
            this.dSkinPanel1.Text = "dSkinPanel1";
            // 
            // dsklblTitle
            // 
            this.dsklblTitle.AutoSize = false;
            this.dsklblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dsklblTitle.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.dsklblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.dsklblTitle.Location = new System.Drawing.Point(0, 0);
            this.dsklblTitle.Name = "dsklblTitle";
            this.dsklblTitle.Size = new System.Drawing.Size(600, 50);
            this.dsklblTitle.TabIndex = 1;
            this.dsklblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dskpnlLeft
            // 
            this.dskpnlLeft.BackColor = System.Drawing.Color.Transparent;
            this.dskpnlLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dskpnlLeft.Borders.RightColor = System.Drawing.Color.LightGray;
            this.dskpnlLeft.Controls.Add(this.dSkinPanel5);
            this.dskpnlLeft.Controls.Add(this.dskpnlLeftTop);
            this.dskpnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.dskpnlLeft.Location = new System.Drawing.Point(0, 0);
            this.dskpnlLeft.Name = "dskpnlLeft";
            this.dskpnlLeft.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpnlLeft.RightBottom")));
            this.dskpnlLeft.Size = new System.Drawing.Size(600, 691);
            this.dskpnlLeft.TabIndex = 2;
            this.dskpnlLeft.Text = "dSkinPanel3";
            this.dskpnlLeft.Click += new System.EventHandler(this.dskpnlLeft_Click);
            // 
            // dSkinPanel5
            // 
            this.dSkinPanel5.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel5.Controls.Add(this.FlowQuestionTypeList);
            this.dSkinPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinPanel5.Location = new System.Drawing.Point(0, 150);
            this.dSkinPanel5.Name = "dSkinPanel5";
            this.dSkinPanel5.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel5.RightBottom")));
            this.dSkinPanel5.Size = new System.Drawing.Size(600, 541);
            this.dSkinPanel5.TabIndex = 7;
            this.dSkinPanel5.Text = "dSkinPanel5";
            // 
            // FlowQuestionTypeList
            // 
            this.FlowQuestionTypeList.AutoScroll = true;
            this.FlowQuestionTypeList.BackColor = System.Drawing.Color.Transparent;
            this.FlowQuestionTypeList.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.left_text;
            this.FlowQuestionTypeList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.FlowQuestionTypeList.BitmapCache = false;
            this.FlowQuestionTypeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowQuestionTypeList.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.FlowQuestionTypeList.Location = new System.Drawing.Point(0, 0);
            this.FlowQuestionTypeList.Margin = new System.Windows.Forms.Padding(0);
            this.FlowQuestionTypeList.Name = "FlowQuestionTypeList";
            this.FlowQuestionTypeList.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.FlowQuestionTypeList.RightBottom = ((System.Drawing.Image)(resources.GetObject("FlowQuestionTypeList.RightBottom")));
            this.FlowQuestionTypeList.Size = new System.Drawing.Size(600, 541);
            this.FlowQuestionTypeList.TabIndex = 5;
            this.FlowQuestionTypeList.WrapContents = false;
            this.FlowQuestionTypeList.Click += new System.EventHandler(this.FlowQuestionTypeList_Click);
            // 
            // dskpnlLeftTop
            // 
            this.dskpnlLeftTop.BackColor = System.Drawing.Color.Transparent;
            this.dskpnlLeftTop.Controls.Add(this.Cbx_IsShare);
            this.dskpnlLeftTop.Controls.Add(this.dskchkIsScore);
            this.dskpnlLeftTop.Controls.Add(this.dskbtnEdit);
            this.dskpnlLeftTop.Controls.Add(this.dsktxtEditTitle);
            this.dskpnlLeftTop.Controls.Add(this.btnAddJudge);
            this.dskpnlLeftTop.Controls.Add(this.btnAddChoice);
            this.dskpnlLeftTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.dskpnlLeftTop.Location = new System.Drawing.Point(0, 0);
            this.dskpnlLeftTop.Name = "dskpnlLeftTop";
            this.dskpnlLeftTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpnlLeftTop.RightBottom")));
            this.dskpnlLeftTop.Size = new System.Drawing.Size(600, 150);
            this.dskpnlLeftTop.TabIndex = 6;
            this.dskpnlLeftTop.Text = "dSkinPanel4";
            this.dskpnlLeftTop.Click += new System.EventHandler(this.dSkinPanel4_Click);
            // 
            // Cbx_IsShare
            // 
            this.Cbx_IsShare.AutoSize = true;
            this.Cbx_IsShare.Font = new System.Drawing.Font("微软雅黑", 11.25F);
            this.Cbx_IsShare.ForeColor = System.Drawing.Color.Gray;
            this.Cbx_IsShare.Location = new System.Drawing.Point(20, 50);
            this.Cbx_IsShare.Name = "Cbx_IsShare";
            this.Cbx_IsShare.Size = new System.Drawing.Size(343, 24);
            this.Cbx_IsShare.TabIndex = 6;
            this.Cbx_IsShare.Text = "共享（共享后同年级同学科任教老师都能使用）";
            this.Cbx_IsShare.UseVisualStyleBackColor = true;
            // 
            // dskchkIsScore
            // 
            this.dskchkIsScore.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dskchkIsScore.Checked = false;
            this.dskchkIsScore.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.dskchkIsScore.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.dskchkIsScore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.dskchkIsScore.Location = new System.Drawing.Point(520, 15);
            this.dskchkIsScore.Name = "dskchkIsScore";
            this.dskchkIsScore.Size = new System.Drawing.Size(60, 25);
            this.dskchkIsScore.TabIndex = 5;
            this.dskchkIsScore.Text = "赋分";
            this.dskchkIsScore.CheckedChanged += new System.EventHandler(this.dskchkIsScore_CheckedChanged);
            this.dskchkIsScore.Click += new System.EventHandler(this.dskchkIsScore_Click);
            // 
            // dskbtnEdit
            // 
            this.dskbtnEdit.AdaptImage = true;
            this.dskbtnEdit.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.edit_updata;
            this.dskbtnEdit.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtnEdit.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.dskbtnEdit.ButtonBorderWidth = 1;
            this.dskbtnEdit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtnEdit.HoverColor = System.Drawing.Color.Empty;
            this.dskbtnEdit.HoverImage = null;
            this.dskbtnEdit.IsPureColor = true;
            this.dskbtnEdit.Location = new System.Drawing.Point(484, 19);
            this.dskbtnEdit.Name = "dskbtnEdit";
            this.dskbtnEdit.NormalImage = null;
            this.dskbtnEdit.PressColor = System.Drawing.Color.Empty;
            this.dskbtnEdit.PressedImage = null;
            this.dskbtnEdit.Radius = 0;
            this.dskbtnEdit.ShowButtonBorder = true;
            this.dskbtnEdit.Size = new System.Drawing.Size(15, 15);
            this.dskbtnEdit.TabIndex = 4;
            this.dskbtnEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtnEdit.TextPadding = 0;
            this.dskbtnEdit.Click += new System.EventHandler(this.dskbtnEdit_Click);
            // 
            // dsktxtEditTitle
            // 
            this.dsktxtEditTitle.BackColor = System.Drawing.Color.White;
            this.dsktxtEditTitle.BitmapCache = false;
            this.dsktxtEditTitle.BorderColor = System.Drawing.Color.Transparent;
            this.dsktxtEditTitle.Borders.AllWidth = 0;
            this.dsktxtEditTitle.Borders.BottomWidth = 0;
            this.dsktxtEditTitle.Borders.LeftWidth = 0;
            this.dsktxtEditTitle.Borders.RightWidth = 0;
            this.dsktxtEditTitle.Borders.TopWidth = 0;
            this.dsktxtEditTitle.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.dsktxtEditTitle.DuiBackgroundRender.BorderWidth = 0;
            this.dsktxtEditTitle.Enabled = false;
            this.dsktxtEditTitle.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsktxtEditTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.dsktxtEditTitle.Location = new System.Drawing.Point(20, 13);
            this.dsktxtEditTitle.MaxLength = 21;
            this.dsktxtEditTitle.Name = "dsktxtEditTitle";
            this.dsktxtEditTitle.Size = new System.Drawing.Size(485, 27);
            this.dsktxtEditTitle.TabIndex = 0;
            this.dsktxtEditTitle.Text = "随堂练习 20180303 14:51";
            this.dsktxtEditTitle.TransparencyKey = System.Drawing.Color.Empty;
            this.dsktxtEditTitle.WaterFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dsktxtEditTitle.WaterText = "";
            this.dsktxtEditTitle.WaterTextOffset = new System.Drawing.Point(0, 0);
            this.dsktxtEditTitle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dsktxtEditTitle_KeyPress);
            this.dsktxtEditTitle.Leave += new System.EventHandler(this.dsktxtEditTitle_Leave);
            // 
            // btnAddJudge
            // 
            this.btnAddJudge.AdaptImage = true;
            this.btnAddJudge.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(196)))), ((int)(((byte)(96)))));
            this.btnAddJudge.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnAddJudge.ButtonBorderWidth = 1;
            this.btnAddJudge.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddJudge.Font = new System.Drawing.Font("微软雅黑", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnAddJudge.ForeColor = System.Drawing.Color.White;
            this.btnAddJudge.HoverColor = System.Drawing.Color.Empty;
            this.btnAddJudge.HoverImage = null;
            this.btnAddJudge.IsPureColor = true;
            this.btnAddJudge.Location = new System.Drawing.Point(331, 90);
            this.btnAddJudge.Name = "btnAddJudge";
            this.btnAddJudge.NormalImage = null;
            this.btnAddJudge.PressColor = System.Drawing.Color.Empty;
            this.btnAddJudge.PressedImage = null;
            this.btnAddJudge.Radius = 40;
            this.btnAddJudge.ShowButtonBorder = true;
            this.btnAddJudge.Size = new System.Drawing.Size(114, 40);
            this.btnAddJudge.TabIndex = 2;
            this.btnAddJudge.Text = "+ 判断题";
            this.btnAddJudge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddJudge.TextPadding = 0;
            this.btnAddJudge.Click += new System.EventHandler(this.btnAddJudge_Click);
            // 
            // btnAddChoice
            // 
            this.btnAddChoice.AdaptImage = true;
            this.btnAddChoice.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(180)))), ((int)(((byte)(251)))));
            this.btnAddChoice.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnAddChoice.ButtonBorderWidth = 1;
            this.btnAddChoice.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddChoice.Font = new System.Drawing.Font("微软雅黑", 17F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnAddChoice.ForeColor = System.Drawing.Color.White;
            this.btnAddChoice.HoverColor = System.Drawing.Color.Empty;
            this.btnAddChoice.HoverImage = null;
            this.btnAddChoice.IsPureColor = true;
            this.btnAddChoice.Location = new System.Drawing.Point(152, 90);
            this.btnAddChoice.Name = "btnAddChoice";
            this.btnAddChoice.NormalImage = null;
            this.btnAddChoice.PressColor = System.Drawing.Color.Empty;
            this.btnAddChoice.PressedImage = null;
            this.btnAddChoice.Radius = 40;
            this.btnAddChoice.ShowButtonBorder = true;
            this.btnAddChoice.Size = new System.Drawing.Size(114, 40);
            this.btnAddChoice.TabIndex = 1;
            this.btnAddChoice.Text = "+ 选择题";
            this.btnAddChoice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddChoice.TextPadding = 0;
            this.btnAddChoice.Click += new System.EventHandler(this.btnAddChoice_Click);
            // 
            // FrmQuestionCustom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(1447, 879);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmQuestionCustom";
            this.ShowIcon = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmQuestionCustom_FormClosing);
            this.Load += new System.EventHandler(this.FrmQuestionCustom_Load);
            this.dskpnl_Control.ResumeLayout(false);
            this.dskpanelcenter2.ResumeLayout(false);
            this.dSkinPanel3.ResumeLayout(false);
            this.dSkinPanel2.ResumeLayout(false);
            this.dSkinPanel1.ResumeLayout(false);
            this.dskpnlLeft.ResumeLayout(false);
            this.dSkinPanel5.ResumeLayout(false);
            this.dskpnlLeftTop.ResumeLayout(false);
            this.dskpnlLeftTop.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
