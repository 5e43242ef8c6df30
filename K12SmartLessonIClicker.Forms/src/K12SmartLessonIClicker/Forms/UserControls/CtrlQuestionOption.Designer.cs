namespace K12SmartLessonIClicker.Forms.UserControls
{
    partial class CtrlQuestionOption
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.LabelNumber = new DSkin.DirectUI.DuiLabel();
            this.SuspendLayout();
            // 
            // LabelNumber
            // 
            this.LabelNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.LabelNumber.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.LabelNumber.Location = new System.Drawing.Point(0, 0);
            this.LabelNumber.Name = "LabelNumber";
            this.LabelNumber.Size = new System.Drawing.Size(60, 53);
            this.LabelNumber.Text = "1、";
            this.LabelNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CtrlQuestionOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.DUIControls.Add(this.LabelNumber);
            this.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.Name = "CtrlQuestionOption";
            this.Size = new System.Drawing.Size(495, 53);
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.DirectUI.DuiLabel LabelNumber;
    }
}
