namespace K12SmartLessonIClicker.Forms.FrmPages
{
    partial class FrmQuestionsAnalyze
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmQuestionsAnalyze));
            this.TopPanel = new DSkin.Controls.DSkinPanel();
            this.BrowserHtml = new DSkin.Controls.DSkinBrowser();
            this.dskpnl_Control.SuspendLayout();
            this.SuspendLayout();
            // 
            // dskpnl_Control
            // 
            this.dskpnl_Control.Controls.Add(this.TopPanel);
            this.dskpnl_Control.Controls.Add(this.BrowserHtml);
            this.dskpnl_Control.Location = new System.Drawing.Point(0, 150);
            this.dskpnl_Control.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.dskpnl_Control.Size = new System.Drawing.Size(2119, 1134);
            // 
            // TopPanel
            // 
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.RightBottom = ((System.Drawing.Image)(resources.GetObject("TopPanel.RightBottom")));
            this.TopPanel.Size = new System.Drawing.Size(2119, 31);
            this.TopPanel.TabIndex = 0;
            // 
            // BrowserHtml
            // 
            this.BrowserHtml.BackColor = System.Drawing.Color.White;
            this.BrowserHtml.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BrowserHtml.Location = new System.Drawing.Point(0, 0);
            this.BrowserHtml.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.BrowserHtml.Name = "BrowserHtml";
            this.BrowserHtml.Size = new System.Drawing.Size(2119, 1134);
            this.BrowserHtml.TabIndex = 2;
            this.BrowserHtml.Url = "";
            // 
            // FrmQuestionsAnalyze
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(1920, 1041);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "FrmQuestionsAnalyze";
            this.ShowIcon = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmQuestionsAnalyze_Load);
            this.dskpnl_Control.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DSkin.Controls.DSkinPanel TopPanel;
        private DSkin.Controls.DSkinBrowser BrowserHtml;
    }
}
