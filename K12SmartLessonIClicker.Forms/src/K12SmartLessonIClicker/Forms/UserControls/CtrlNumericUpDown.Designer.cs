namespace K12SmartLessonIClicker.Forms.UserControls
{
    partial class CtrlNumericUpDown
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

        /// <summary> 
        /// 设计器支持所需的方法。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlNumericUpDown));
            this.dSkinPanel3 = new DSkin.Controls.DSkinPanel();
            this.dsktxtScore = new DSkin.Controls.DSkinTextBox();
            this.btnScoreAdd = new DSkin.Controls.DSkinButton();
            this.btnScoreMinus = new DSkin.Controls.DSkinButton();
            this.dSkinPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // dSkinPanel3
            // 
            this.dSkinPanel3.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel3.Borders.AllWidth = 0;
            this.dSkinPanel3.Borders.BottomWidth = 0;
            this.dSkinPanel3.Borders.LeftWidth = 0;
            this.dSkinPanel3.Borders.RightWidth = 0;
            this.dSkinPanel3.Borders.TopWidth = 0;
            this.dSkinPanel3.Controls.Add(this.dsktxtScore);
            this.dSkinPanel3.Controls.Add(this.btnScoreAdd);
            this.dSkinPanel3.Controls.Add(this.btnScoreMinus);
            this.dSkinPanel3.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.dSkinPanel3.DuiBackgroundRender.Radius = 25;
            this.dSkinPanel3.DuiBackgroundRender.RenderBorders = true;
            this.dSkinPanel3.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel3.Margin = new System.Windows.Forms.Padding(4);
            this.dSkinPanel3.Name = "dSkinPanel3";
            this.dSkinPanel3.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel3.RightBottom")));
            this.dSkinPanel3.Size = new System.Drawing.Size(160, 38);
            this.dSkinPanel3.TabIndex = 6;
            this.dSkinPanel3.Text = "dSkinPanel3";
            // 
            // dsktxtScore
            // 
            this.dsktxtScore.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.dsktxtScore.BitmapCache = false;
            this.dsktxtScore.BorderColor = System.Drawing.Color.Transparent;
            this.dsktxtScore.Borders.AllWidth = 0;
            this.dsktxtScore.Borders.BottomWidth = 0;
            this.dsktxtScore.Borders.LeftWidth = 0;
            this.dsktxtScore.Borders.RightWidth = 0;
            this.dsktxtScore.Borders.TopWidth = 0;
            this.dsktxtScore.DuiBackgroundRender.BorderColor = System.Drawing.Color.BlanchedAlmond;
            this.dsktxtScore.FocusedBorderColor = System.Drawing.Color.FromArgb(0, 122, 255);
            this.dsktxtScore.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dsktxtScore.ForeColor = System.Drawing.Color.FromArgb(74, 74, 74);
            this.dsktxtScore.HoverBorderColor = System.Drawing.Color.FromArgb(0, 122, 255);
            this.dsktxtScore.Location = new System.Drawing.Point(55, 1);
            this.dsktxtScore.Margin = new System.Windows.Forms.Padding(4);
            this.dsktxtScore.MaxLength = 4;
            this.dsktxtScore.Name = "dsktxtScore";
            this.dsktxtScore.Size = new System.Drawing.Size(52, 27);
            this.dsktxtScore.TabIndex = 6;
            this.dsktxtScore.Text = "1";
            this.dsktxtScore.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dsktxtScore.TransparencyKey = System.Drawing.Color.Empty;
            this.dsktxtScore.WaterFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dsktxtScore.WaterText = "";
            this.dsktxtScore.WaterTextOffset = new System.Drawing.Point(0, 0);
            this.dsktxtScore.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dsktxtScore_KeyPress);
            this.dsktxtScore.Leave += new System.EventHandler(this.dsktxtScore_Leave);
            // 
            // btnScoreAdd
            // 
            this.btnScoreAdd.AdaptImage = true;
            this.btnScoreAdd.BaseColor = System.Drawing.Color.Transparent;
            this.btnScoreAdd.Borders.AllWidth = 0;
            this.btnScoreAdd.Borders.BottomWidth = 0;
            this.btnScoreAdd.Borders.LeftWidth = 0;
            this.btnScoreAdd.Borders.RightWidth = 0;
            this.btnScoreAdd.Borders.TopWidth = 0;
            this.btnScoreAdd.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnScoreAdd.ButtonBorderWidth = 0;
            this.btnScoreAdd.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnScoreAdd.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.btnScoreAdd.ForeColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.btnScoreAdd.HoverColor = System.Drawing.Color.Empty;
            this.btnScoreAdd.HoverImage = null;
            this.btnScoreAdd.IsPureColor = true;
            this.btnScoreAdd.Location = new System.Drawing.Point(120, 0);
            this.btnScoreAdd.Margin = new System.Windows.Forms.Padding(4);
            this.btnScoreAdd.Name = "btnScoreAdd";
            this.btnScoreAdd.NormalImage = null;
            this.btnScoreAdd.PressColor = System.Drawing.Color.Empty;
            this.btnScoreAdd.PressedImage = null;
            this.btnScoreAdd.Radius = 30;
            this.btnScoreAdd.ShowButtonBorder = true;
            this.btnScoreAdd.Size = new System.Drawing.Size(40, 38);
            this.btnScoreAdd.TabIndex = 4;
            this.btnScoreAdd.Text = "+";
            this.btnScoreAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnScoreAdd.TextPadding = 0;
            this.btnScoreAdd.Click += new System.EventHandler(this.btnScoreAdd_Click);
            // 
            // btnScoreMinus
            // 
            this.btnScoreMinus.AdaptImage = true;
            this.btnScoreMinus.BaseColor = System.Drawing.Color.Transparent;
            this.btnScoreMinus.Borders.AllWidth = 0;
            this.btnScoreMinus.Borders.BottomWidth = 0;
            this.btnScoreMinus.Borders.LeftWidth = 0;
            this.btnScoreMinus.Borders.RightWidth = 0;
            this.btnScoreMinus.Borders.TopWidth = 0;
            this.btnScoreMinus.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnScoreMinus.ButtonBorderWidth = 0;
            this.btnScoreMinus.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnScoreMinus.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.btnScoreMinus.ForeColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.btnScoreMinus.HoverColor = System.Drawing.Color.Empty;
            this.btnScoreMinus.HoverImage = null;
            this.btnScoreMinus.IsPureColor = true;
            this.btnScoreMinus.Location = new System.Drawing.Point(0, 0);
            this.btnScoreMinus.Margin = new System.Windows.Forms.Padding(4);
            this.btnScoreMinus.Name = "btnScoreMinus";
            this.btnScoreMinus.NormalImage = null;
            this.btnScoreMinus.PressColor = System.Drawing.Color.Empty;
            this.btnScoreMinus.PressedImage = null;
            this.btnScoreMinus.Radius = 30;
            this.btnScoreMinus.ShowButtonBorder = true;
            this.btnScoreMinus.Size = new System.Drawing.Size(40, 38);
            this.btnScoreMinus.TabIndex = 3;
            this.btnScoreMinus.Text = "-";
            this.btnScoreMinus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnScoreMinus.TextPadding = 0;
            this.btnScoreMinus.Click += new System.EventHandler(this.btnScoreMinus_Click);
            // 
            // CtrlNumericUpDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dSkinPanel3);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CtrlNumericUpDown";
            this.Size = new System.Drawing.Size(160, 38);
            this.dSkinPanel3.ResumeLayout(false);
            this.dSkinPanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinPanel dSkinPanel3;
        private DSkin.Controls.DSkinTextBox dsktxtScore;
        private DSkin.Controls.DSkinButton btnScoreAdd;
        private DSkin.Controls.DSkinButton btnScoreMinus;
    }
}
