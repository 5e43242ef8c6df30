namespace K12SmartLessonIClicker.Forms.FrmPages
{
    partial class FrmDownLoadResources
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDownLoadResources));
            this.SuspendLayout();
            // 
            // dskpnl_Control
            // 
            this.dskpnl_Control.Location = new System.Drawing.Point(3, 126);
            this.dskpnl_Control.Margin = new System.Windows.Forms.Padding(2);
            this.dskpnl_Control.Size = new System.Drawing.Size(908, 532);
            // 
            // FrmDownLoadResources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(914, 661);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmDownLoadResources";
            this.ShowIcon = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDownLoadResources_FormClosing);
            this.Load += new System.EventHandler(this.FrmDownLoadResources_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
