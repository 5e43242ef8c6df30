namespace K12SmartLessonIClicker.Forms.UserControls
{
    partial class CtrlAddQuestionType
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlAddQuestionType));
            this.PanelTop = new DSkin.Controls.DSkinPanel();
            this.cbMissScore = new System.Windows.Forms.CheckBox();
            this.dskbtnEdit = new DSkin.Controls.DSkinButton();
            this.dsklblTitle = new DSkin.Controls.DSkinLabel();
            this.dskTitle = new DSkin.Controls.DSkinTextBox();
            this.dskbtnDel = new DSkin.Controls.DSkinButton();
            this.PanelBody = new DSkin.Controls.DSkinPanel();
            this.flowLayoutPanel = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.PanelTop.SuspendLayout();
            this.PanelBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelTop
            // 
            this.PanelTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.PanelTop.Controls.Add(this.cbMissScore);
            this.PanelTop.Controls.Add(this.dskbtnEdit);
            this.PanelTop.Controls.Add(this.dsklblTitle);
            this.PanelTop.Controls.Add(this.dskTitle);
            this.PanelTop.Controls.Add(this.dskbtnDel);
            this.PanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelTop.Location = new System.Drawing.Point(0, 0);
            this.PanelTop.Margin = new System.Windows.Forms.Padding(4);
            this.PanelTop.Name = "PanelTop";
            this.PanelTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("PanelTop.RightBottom")));
            this.PanelTop.Size = new System.Drawing.Size(773, 42);
            this.PanelTop.TabIndex = 1;
            this.PanelTop.Text = "dSkinPanel1";
            // 
            // cbMissScore
            // 
            this.cbMissScore.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbMissScore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.cbMissScore.Location = new System.Drawing.Point(644, 11);
            this.cbMissScore.Margin = new System.Windows.Forms.Padding(4);
            this.cbMissScore.Name = "cbMissScore";
            this.cbMissScore.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.cbMissScore.Size = new System.Drawing.Size(91, 23);
            this.cbMissScore.TabIndex = 8;
            this.cbMissScore.Text = "漏选分";
            this.cbMissScore.CheckedChanged += new System.EventHandler(this.cbMissScore_CheckedChanged);
            // 
            // dskbtnEdit
            // 
            this.dskbtnEdit.AdaptImage = true;
            this.dskbtnEdit.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.edit_updata;
            this.dskbtnEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dskbtnEdit.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtnEdit.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.dskbtnEdit.ButtonBorderWidth = 1;
            this.dskbtnEdit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtnEdit.HoverColor = System.Drawing.Color.Empty;
            this.dskbtnEdit.HoverImage = null;
            this.dskbtnEdit.IsPureColor = true;
            this.dskbtnEdit.Location = new System.Drawing.Point(351, 12);
            this.dskbtnEdit.Margin = new System.Windows.Forms.Padding(4);
            this.dskbtnEdit.Name = "dskbtnEdit";
            this.dskbtnEdit.NormalImage = null;
            this.dskbtnEdit.PressColor = System.Drawing.Color.Empty;
            this.dskbtnEdit.PressedImage = null;
            this.dskbtnEdit.Radius = 0;
            this.dskbtnEdit.ShowButtonBorder = true;
            this.dskbtnEdit.Size = new System.Drawing.Size(20, 19);
            this.dskbtnEdit.TabIndex = 1;
            this.dskbtnEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtnEdit.TextPadding = 0;
            this.dskbtnEdit.Click += new System.EventHandler(this.dskbtnEdit_Click);
            // 
            // dsklblTitle
            // 
            this.dsklblTitle.EffectValue = 6;
            this.dsklblTitle.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold);
            this.dsklblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.dsklblTitle.Location = new System.Drawing.Point(19, 8);
            this.dsklblTitle.Margin = new System.Windows.Forms.Padding(4);
            this.dsklblTitle.Name = "dsklblTitle";
            this.dsklblTitle.Size = new System.Drawing.Size(2, 25);
            this.dsklblTitle.TabIndex = 6;
            // 
            // dskTitle
            // 
            this.dskTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.dskTitle.BitmapCache = false;
            this.dskTitle.BorderColor = System.Drawing.Color.Transparent;
            this.dskTitle.Borders.AllWidth = 0;
            this.dskTitle.Borders.BottomWidth = 0;
            this.dskTitle.Borders.LeftWidth = 0;
            this.dskTitle.Borders.RightWidth = 0;
            this.dskTitle.Borders.TopWidth = 0;
            this.dskTitle.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.dskTitle.DuiBackgroundRender.BorderWidth = 0;
            this.dskTitle.DuiBackgroundRender.RenderBorders = true;
            this.dskTitle.Enabled = false;
            this.dskTitle.FocusedBorderColor = System.Drawing.Color.Transparent;
            this.dskTitle.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold);
            this.dskTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.dskTitle.HoverBorderColor = System.Drawing.Color.Transparent;
            this.dskTitle.Location = new System.Drawing.Point(72, 5);
            this.dskTitle.Margin = new System.Windows.Forms.Padding(4);
            this.dskTitle.MaxLength = 10;
            this.dskTitle.Name = "dskTitle";
            this.dskTitle.Size = new System.Drawing.Size(271, 32);
            this.dskTitle.TabIndex = 6;
            this.dskTitle.Text = "选择题";
            this.dskTitle.TransparencyKey = System.Drawing.Color.Empty;
            this.dskTitle.WaterFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dskTitle.WaterText = "";
            this.dskTitle.WaterTextOffset = new System.Drawing.Point(0, 0);
            this.dskTitle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dskTitle_KeyPress);
            this.dskTitle.Leave += new System.EventHandler(this.dskTitle_Leave);
            // 
            // dskbtnDel
            // 
            this.dskbtnDel.AdaptImage = true;
            this.dskbtnDel.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.edit_delete;
            this.dskbtnDel.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtnDel.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.dskbtnDel.ButtonBorderWidth = 1;
            this.dskbtnDel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtnDel.HoverColor = System.Drawing.Color.Empty;
            this.dskbtnDel.HoverImage = null;
            this.dskbtnDel.IsPureColor = true;
            this.dskbtnDel.Location = new System.Drawing.Point(733, 12);
            this.dskbtnDel.Margin = new System.Windows.Forms.Padding(4);
            this.dskbtnDel.Name = "dskbtnDel";
            this.dskbtnDel.NormalImage = null;
            this.dskbtnDel.PressColor = System.Drawing.Color.Empty;
            this.dskbtnDel.PressedImage = null;
            this.dskbtnDel.Radius = 0;
            this.dskbtnDel.ShowButtonBorder = true;
            this.dskbtnDel.Size = new System.Drawing.Size(20, 19);
            this.dskbtnDel.TabIndex = 2;
            this.dskbtnDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtnDel.TextPadding = 0;
            this.dskbtnDel.Click += new System.EventHandler(this.dskbtnDel_Click);
            // 
            // PanelBody
            // 
            this.PanelBody.BackColor = System.Drawing.Color.Transparent;
            this.PanelBody.Controls.Add(this.flowLayoutPanel);
            this.PanelBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelBody.Location = new System.Drawing.Point(0, 42);
            this.PanelBody.Name = "PanelBody";
            this.PanelBody.RightBottom = ((System.Drawing.Image)(resources.GetObject("PanelBody.RightBottom")));
            this.PanelBody.Size = new System.Drawing.Size(773, 63);
            this.PanelBody.TabIndex = 2;
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel.BitmapCache = false;
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowLayoutPanel.RightBottom")));
            this.flowLayoutPanel.Size = new System.Drawing.Size(773, 63);
            this.flowLayoutPanel.TabIndex = 0;
            // 
            // CtrlAddQuestionType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.Controls.Add(this.PanelBody);
            this.Controls.Add(this.PanelTop);
            this.Name = "CtrlAddQuestionType";
            this.Size = new System.Drawing.Size(773, 105);
            this.PanelTop.ResumeLayout(false);
            this.PanelTop.PerformLayout();
            this.PanelBody.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinPanel PanelTop;
        private DSkin.Controls.DSkinButton dskbtnEdit;
        private DSkin.Controls.DSkinLabel dsklblTitle;
        private DSkin.Controls.DSkinTextBox dskTitle;
        private DSkin.Controls.DSkinButton dskbtnDel;
        private DSkin.Controls.DSkinPanel PanelBody;
        private DSkin.Controls.DSkinFlowLayoutPanel flowLayoutPanel;
        private System.Windows.Forms.CheckBox cbMissScore;
    }
}
