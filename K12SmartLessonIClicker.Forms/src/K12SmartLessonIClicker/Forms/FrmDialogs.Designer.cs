using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;

namespace K12SmartLessonIClicker.Forms
{
    partial class FrmDialogs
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDialogs));
            this.dskpnl_Picture = new DSkinPanel();
            this.dskbtn_Cancle = new DSkinButton();
            this.dskbtn_Deal = new DSkinButton();
            this.dskbtn_Confirm = new DSkinButton();
            this.dsklbl_Messgae = new DSkin.Controls.DSkinLabel();
            this.dsklbl_Title = new DSkin.Controls.DSkinLabel();
            this.dskpnl_Picture.SuspendLayout();
            this.SuspendLayout();
            // 
            // dskpnl_Picture
            // 
            this.dskpnl_Picture.BackColor = System.Drawing.Color.Transparent;
            this.dskpnl_Picture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.dskpnl_Picture.Controls.Add(this.dskbtn_Cancle);
            this.dskpnl_Picture.Controls.Add(this.dskbtn_Deal);
            this.dskpnl_Picture.Controls.Add(this.dskbtn_Confirm);
            this.dskpnl_Picture.Controls.Add(this.dsklbl_Messgae);
            this.dskpnl_Picture.Controls.Add(this.dsklbl_Title);
            this.dskpnl_Picture.Location = new Point(0, 0);
            this.dskpnl_Picture.Name = "dskpnl_Picture";
            this.dskpnl_Picture.RightBottom = (System.Drawing.Image) resources.GetObject("dskpnl_Picture.RightBottom");
            this.dskpnl_Picture.Size = new Size(290, 170);
            this.dskpnl_Picture.TabIndex = 0;
            // 
            // dskbtn_Cancle
            // 
            this.dskbtn_Cancle.AdaptImage = true;
            this.dskbtn_Cancle.BaseColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (122)))), ((int) (((byte) (255)))));
            this.dskbtn_Cancle.ButtonBorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (204)))), ((int) (((byte) (204)))), ((int) (((byte) (204)))));
            this.dskbtn_Cancle.ButtonBorderWidth = 2;
            this.dskbtn_Cancle.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_Cancle.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dskbtn_Cancle.ForeColor = System.Drawing.Color.White;
            this.dskbtn_Cancle.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_Cancle.HoverImage = null;
            this.dskbtn_Cancle.IsPureColor = true;
            this.dskbtn_Cancle.Location = new System.Drawing.Point(31, 117);
            this.dskbtn_Cancle.Name = "dskbtn_Cancle";
            this.dskbtn_Cancle.NormalImage = null;
            this.dskbtn_Cancle.PressColor = System.Drawing.Color.Empty;
            this.dskbtn_Cancle.PressedImage = null;
            this.dskbtn_Cancle.Radius = 5;
            this.dskbtn_Cancle.ShowButtonBorder = false;
            this.dskbtn_Cancle.Size = new System.Drawing.Size(110, 40);
            this.dskbtn_Cancle.TabIndex = 9;
            this.dskbtn_Cancle.Text = "取消";
            this.dskbtn_Cancle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_Cancle.TextPadding = 0;
            this.dskbtn_Cancle.Click += new System.EventHandler(this.dskbtn_Cancle_Click);
            this.dskbtn_Cancle.MouseLeave += new EventHandler(this.dskbtn_Cancle_MouseLeave);
            this.dskbtn_Cancle.MouseMove += new MouseEventHandler(this.dskbtn_Cancle_MouseMove);
            // 
            // dskbtn_Deal
            // 
            this.dskbtn_Deal.AdaptImage = true;
            this.dskbtn_Deal.BaseColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (122)))), ((int) (((byte) (255)))));
            this.dskbtn_Deal.ButtonBorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (204)))), ((int) (((byte) (204)))), ((int) (((byte) (204)))));
            this.dskbtn_Deal.ButtonBorderWidth = 2;
            this.dskbtn_Deal.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_Deal.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dskbtn_Deal.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.dskbtn_Deal.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_Deal.HoverImage = null;
            this.dskbtn_Deal.IsPureColor = true;
            this.dskbtn_Deal.Location = new System.Drawing.Point(91, 117);
            this.dskbtn_Deal.Name = "dskbtn_Deal";
            this.dskbtn_Deal.NormalImage = null;
            this.dskbtn_Deal.PressColor = System.Drawing.Color.Empty;
            this.dskbtn_Deal.PressedImage = null;
            this.dskbtn_Deal.Radius = 5;
            this.dskbtn_Deal.ShowButtonBorder = false;
            this.dskbtn_Deal.Size = new System.Drawing.Size(110, 40);
            this.dskbtn_Deal.TabIndex = 10;
            this.dskbtn_Deal.Text = "我知道了";
            this.dskbtn_Deal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_Deal.TextPadding = 0;
            this.dskbtn_Deal.Click += new System.EventHandler(this.dskbtn_Deal_Click);
            this.dskbtn_Deal.MouseLeave += new EventHandler(this.dskbtn_Deal_MouseLeave);
            this.dskbtn_Deal.MouseMove += new MouseEventHandler(this.dskbtn_Deal_MouseMove);
            // 
            // dskbtn_Confirm
            // 
            this.dskbtn_Confirm.AdaptImage = true;
            this.dskbtn_Confirm.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtn_Confirm.ButtonBorderColor = System.Drawing.Color.FromArgb(((int) (((byte) (204)))), ((int) (((byte) (204)))), ((int) (((byte) (204)))));
            this.dskbtn_Confirm.ButtonBorderWidth = 2;
            this.dskbtn_Confirm.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_Confirm.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dskbtn_Confirm.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (155)))), ((int) (((byte) (155)))), ((int) (((byte) (155)))));
            this.dskbtn_Confirm.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_Confirm.HoverImage = null;
            this.dskbtn_Confirm.IsPureColor = true;
            this.dskbtn_Confirm.Location = new System.Drawing.Point(151, 117);
            this.dskbtn_Confirm.Name = "dskbtn_Confirm";
            this.dskbtn_Confirm.NormalImage = null;
            this.dskbtn_Confirm.PressColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (122)))), ((int) (((byte) (255)))));
            this.dskbtn_Confirm.PressedImage = null;
            this.dskbtn_Confirm.Radius = 5;
            this.dskbtn_Confirm.ShowButtonBorder = true;
            this.dskbtn_Confirm.Size = new System.Drawing.Size(110, 40);
            this.dskbtn_Confirm.TabIndex = 8;
            this.dskbtn_Confirm.Text = "确定";
            this.dskbtn_Confirm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_Confirm.TextPadding = 0;
            this.dskbtn_Confirm.Click += new System.EventHandler(this.dskbtn_Confirm_Click);
            this.dskbtn_Confirm.MouseLeave += new EventHandler(this.dskbtn_Confirm_MouseLeave);
            this.dskbtn_Confirm.MouseMove += new MouseEventHandler(this.dskbtn_Confirm_MouseMove);
            // 
            // dsklbl_Messgae
            // 
            this.dsklbl_Messgae.AutoSize = false;
            this.dsklbl_Messgae.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.dsklbl_Messgae.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (117)))), ((int) (((byte) (117)))), ((int) (((byte) (117)))));
            this.dsklbl_Messgae.Location = new System.Drawing.Point(0, 53);
            this.dsklbl_Messgae.Name = "dsklbl_Messgae";
            this.dsklbl_Messgae.Size = new System.Drawing.Size(290, 57);
            this.dsklbl_Messgae.TabIndex = 4;
            this.dsklbl_Messgae.Text = "如果现在退出，将需要重新下";
            this.dsklbl_Messgae.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dsklbl_Title
            // 
            this.dsklbl_Title.AutoSize = false;
            this.dsklbl_Title.Font = new System.Drawing.Font("微软雅黑", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (134)));
            this.dsklbl_Title.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (74)))), ((int) (((byte) (74)))), ((int) (((byte) (74)))));
            this.dsklbl_Title.Location = new System.Drawing.Point(0, 23);
            this.dsklbl_Title.Name = "dsklbl_Title";
            this.dsklbl_Title.Size = new System.Drawing.Size(290, 25);
            this.dsklbl_Title.TabIndex = 3;
            this.dsklbl_Title.Text = "退出下载";
            this.dsklbl_Title.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmDialogs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(290, 170);
            this.Controls.Add(this.dskpnl_Picture);
            this.Name = "FrmDialogs";
            this.Radius = 10;
            this.ShadowColor = System.Drawing.Color.Gray;
            this.ShadowWidth = 18;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.Text = "";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FrmDialogs_Load);
            this.dskpnl_Picture.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DSkinPanel dskpnl_Picture;
        private DSkinButton dskbtn_Cancle;
        private DSkinButton dskbtn_Deal;
        private DSkin.Controls.DSkinLabel dsklbl_Messgae;
        private DSkin.Controls.DSkinLabel dsklbl_Title;
        private DSkinButton dskbtn_Confirm;
    }
}
