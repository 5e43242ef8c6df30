namespace K12SmartLessonIClicker.Forms
{
    partial class FrmDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dsklbl_Title = new DSkin.Controls.DSkinLabel();
            this.dskbtn_Deal = new DSkin.Controls.DSkinButton();
            this.SuspendLayout();
            // 
            // dsklbl_Title
            // 
            this.dsklbl_Title.AutoSize = false;
            this.dsklbl_Title.Font = new System.Drawing.Font("微软雅黑", 12.75F, System.Drawing.FontStyle.Bold);
            this.dsklbl_Title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(74)))), ((int)(((byte)(74)))));
            this.dsklbl_Title.Location = new System.Drawing.Point(19, 23);
            this.dsklbl_Title.Name = "dsklbl_Title";
            this.dsklbl_Title.Size = new System.Drawing.Size(231, 66);
            this.dsklbl_Title.TabIndex = 11;
            this.dsklbl_Title.Text = "登录失败";
            this.dsklbl_Title.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // dskbtn_Deal
            // 
            this.dskbtn_Deal.AdaptImage = true;
            this.dskbtn_Deal.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(255)))));
            this.dskbtn_Deal.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dskbtn_Deal.ButtonBorderWidth = 2;
            this.dskbtn_Deal.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_Deal.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dskbtn_Deal.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.dskbtn_Deal.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_Deal.HoverImage = null;
            this.dskbtn_Deal.IsPureColor = true;
            this.dskbtn_Deal.Location = new System.Drawing.Point(80, 90);
            this.dskbtn_Deal.Name = "dskbtn_Deal";
            this.dskbtn_Deal.NormalImage = null;
            this.dskbtn_Deal.PressColor = System.Drawing.Color.Empty;
            this.dskbtn_Deal.PressedImage = null;
            this.dskbtn_Deal.Radius = 5;
            this.dskbtn_Deal.ShowButtonBorder = false;
            this.dskbtn_Deal.Size = new System.Drawing.Size(110, 40);
            this.dskbtn_Deal.TabIndex = 12;
            this.dskbtn_Deal.Text = "我知道了";
            this.dskbtn_Deal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_Deal.TextPadding = 0;
            this.dskbtn_Deal.Click += new System.EventHandler(this.dskbtn_Deal_Click);
            // 
            // FrmDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(270, 150);
            this.Controls.Add(this.dskbtn_Deal);
            this.Controls.Add(this.dsklbl_Title);
            this.Name = "FrmDialog";
            this.Radius = 10;
            this.ShadowColor = System.Drawing.Color.Gray;
            this.ShadowWidth = 18;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.Text = "";
            this.ResumeLayout(false);

        }

        #endregion
        private DSkin.Controls.DSkinLabel dsklbl_Title;
        private DSkin.Controls.DSkinButton dskbtn_Deal;

    }
}
