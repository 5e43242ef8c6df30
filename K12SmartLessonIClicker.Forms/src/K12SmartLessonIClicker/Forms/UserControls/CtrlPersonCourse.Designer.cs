namespace K12SmartLessonIClicker.Forms.UserControls
{
    partial class CtrlPersonCourse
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlPersonCourse));
            this.dSkinFlowLayoutPanel = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.SuspendLayout();
            // 
            // dSkinFlowLayoutPanel
            // 
            this.dSkinFlowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.dSkinFlowLayoutPanel.BitmapCache = false;
            this.dSkinFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.dSkinFlowLayoutPanel.Name = "dSkinFlowLayoutPanel";
            this.dSkinFlowLayoutPanel.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinFlowLayoutPanel.RightBottom")));
            this.dSkinFlowLayoutPanel.Size = new System.Drawing.Size(500, 400);
            this.dSkinFlowLayoutPanel.TabIndex = 0;
            // 
            // CtrlPersonCourse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.Controls.Add(this.dSkinFlowLayoutPanel);
            this.Name = "CtrlPersonCourse";
            this.Size = new System.Drawing.Size(500, 400);
            this.Load += new System.EventHandler(this.CtrlPersonCourse_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinFlowLayoutPanel dSkinFlowLayoutPanel;
    }
}
