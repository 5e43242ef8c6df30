namespace K12SmartLessonIClicker.Forms.FrmPages
{
    partial class FrmQuestionsAnalyzeDetails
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmQuestionsAnalyzeDetails));
            this.BrowserHtml = new DSkin.Controls.DSkinBrowser();
            this.dskTBQuestionNum = new K12SmartLessonIClicker.Forms.UserControls.CtrlFlowLayout();
            this.dskpnl_Control.SuspendLayout();
            this.SuspendLayout();
            // 
            // dskpnl_Control
            // 
            this.dskpnl_Control.Controls.Add(this.dskTBQuestionNum);
            this.dskpnl_Control.Controls.Add(this.BrowserHtml);
            this.dskpnl_Control.Location = new System.Drawing.Point(0, 150);
            this.dskpnl_Control.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dskpnl_Control.Size = new System.Drawing.Size(2119, 1134);
            // 
            // BrowserHtml
            // 
            this.BrowserHtml.BackColor = System.Drawing.Color.White;
            this.BrowserHtml.Location = new System.Drawing.Point(392, 52);
            this.BrowserHtml.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.BrowserHtml.Name = "BrowserHtml";
            this.BrowserHtml.Size = new System.Drawing.Size(1333, 1028);
            this.BrowserHtml.TabIndex = 3;
            this.BrowserHtml.Url = "";
            // 
            // dskTBQuestionNum
            // 
            this.dskTBQuestionNum.AutoScroll = true;
            this.dskTBQuestionNum.BackColor = System.Drawing.Color.White;
            this.dskTBQuestionNum.BitmapCache = false;
            this.dskTBQuestionNum.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.dskTBQuestionNum.Location = new System.Drawing.Point(1737, 52);
            this.dskTBQuestionNum.Margin = new System.Windows.Forms.Padding(0);
            this.dskTBQuestionNum.Name = "dskTBQuestionNum";
            this.dskTBQuestionNum.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskTBQuestionNum.RightBottom")));
            this.dskTBQuestionNum.Size = new System.Drawing.Size(120, 1028);
            this.dskTBQuestionNum.TabIndex = 5;
            this.dskTBQuestionNum.WrapContents = false;
            // 
            // FrmQuestionsAnalyzeDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(1920, 1041);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "FrmQuestionsAnalyzeDetails";
            this.ShowIcon = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmQuestionsAnalyzeDetails_FormClosing);
            this.Load += new System.EventHandler(this.FrmQuestionsAnalyzeDetails_Load);
            this.dskpnl_Control.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinBrowser BrowserHtml;
        private K12SmartLessonIClicker.Forms.UserControls.CtrlFlowLayout dskTBQuestionNum;
    }
}
