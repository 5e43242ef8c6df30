namespace K12SmartLessonIClicker.Forms.UserControls
{
    partial class CtrlPersonGrade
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlPersonGrade));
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
            // CtrlPersonGrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.Controls.Add(this.dSkinFlowLayoutPanel);
            this.Name = "CtrlPersonGrade";
            this.Size = new System.Drawing.Size(500, 400);
            this.Load += new System.EventHandler(this.CtrlPersonGrade_Load);
            this.ResumeLayout(false);
        }

        private DSkin.Controls.DSkinFlowLayoutPanel dSkinFlowLayoutPanel;
    }
}
