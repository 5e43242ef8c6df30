namespace K12SmartLessonIClicker.Forms.FrmPages
{
    partial class FrmLogin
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLogin));
            this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
            this.dskpal_Account = new DSkin.Controls.DSkinPanel();
            this.dsklbl_ErrorAccount = new DSkin.Controls.DSkinLabel();
            this.dsktbx_Account = new DSkin.Controls.DSkinTextBox();
            this.duibtn_Accout = new DSkin.DirectUI.DuiButton();
            this.dskpnl_Password = new DSkin.Controls.DSkinPanel();
            this.dsklbl_ErrorPassword = new DSkin.Controls.DSkinLabel();
            this.dsktbx_Password = new DSkin.Controls.DSkinTextBox();
            this.dskbtn_Login = new DSkin.Controls.DSkinButton();
            this.dskbtn_Close = new DSkin.Controls.DSkinButton();
            this.dSkinPanel2 = new DSkin.Controls.DSkinPanel();
            this.dskbtn_Area = new DSkin.Controls.DSkinButton();
            this.duiButton1 = new DSkin.DirectUI.DuiButton();
            this.dskcbx_Rember = new DSkin.Controls.DSkinCheckBox();
            this.dSkinPanel1.SuspendLayout();
            this.dskpal_Account.SuspendLayout();
            this.dskpnl_Password.SuspendLayout();
            this.dSkinPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dSkinPanel1
            // 
            this.dSkinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel1.Borders.AllColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dSkinPanel1.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dSkinPanel1.Borders.LeftColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dSkinPanel1.Borders.RightColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dSkinPanel1.Borders.TopColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dSkinPanel1.Controls.Add(this.dskpal_Account);
            this.dSkinPanel1.Controls.Add(this.dskpnl_Password);
            this.dSkinPanel1.Location = new System.Drawing.Point(79, 160);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel1.RightBottom")));
            this.dSkinPanel1.Size = new System.Drawing.Size(320, 100);
            this.dSkinPanel1.TabIndex = 8;
            this.dSkinPanel1.Text = "dSkinPanel1";
            // 
            // dskpal_Account
            // 
            this.dskpal_Account.BackColor = System.Drawing.Color.Transparent;
            this.dskpal_Account.Borders.AllWidth = 0;
            this.dskpal_Account.Borders.BottomColor = System.Drawing.Color.LightGray;
            this.dskpal_Account.Borders.BottomWidth = 2;
            this.dskpal_Account.Borders.LeftWidth = 0;
            this.dskpal_Account.Borders.RightWidth = 0;
            this.dskpal_Account.Borders.TopWidth = 0;
            this.dskpal_Account.Controls.Add(this.dsklbl_ErrorAccount);
            this.dskpal_Account.Controls.Add(this.dsktbx_Account);
            this.dskpal_Account.Location = new System.Drawing.Point(0, 3);
            this.dskpal_Account.Name = "dskpal_Account";
            this.dskpal_Account.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpal_Account.RightBottom")));
            this.dskpal_Account.Size = new System.Drawing.Size(320, 45);
            this.dskpal_Account.TabIndex = 5;
            this.dskpal_Account.Text = "dSkinPanel1";
            // 
            // dsklbl_ErrorAccount
            // 
            this.dsklbl_ErrorAccount.AutoSize = false;
            this.dsklbl_ErrorAccount.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsklbl_ErrorAccount.ForeColor = System.Drawing.Color.Red;
            this.dsklbl_ErrorAccount.Location = new System.Drawing.Point(173, 0);
            this.dsklbl_ErrorAccount.Name = "dsklbl_ErrorAccount";
            this.dsklbl_ErrorAccount.Size = new System.Drawing.Size(147, 23);
            this.dsklbl_ErrorAccount.TabIndex = 9;
            this.dsklbl_ErrorAccount.Text = "当前无法连接到网络";
            this.dsklbl_ErrorAccount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dsklbl_ErrorAccount.Visible = false;
            // 
            // dsktbx_Account
            // 
            this.dsktbx_Account.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dsktbx_Account.BitmapCache = false;
            this.dsktbx_Account.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.dsktbx_Account.Borders.BottomWidth = 0;
            this.dsktbx_Account.Borders.LeftWidth = 0;
            this.dsktbx_Account.Borders.RightWidth = 0;
            this.dsktbx_Account.Borders.TopWidth = 0;
            this.dsktbx_Account.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dsktbx_Account.DUIControls.Add(this.duibtn_Accout);
            this.dsktbx_Account.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsktbx_Account.Location = new System.Drawing.Point(16, 8);
            this.dsktbx_Account.Margin = new System.Windows.Forms.Padding(3, 11, 3, 3);
            this.dsktbx_Account.Name = "dsktbx_Account";
            this.dsktbx_Account.Size = new System.Drawing.Size(291, 33);
            this.dsktbx_Account.TabIndex = 2;
            this.dsktbx_Account.TransparencyKey = System.Drawing.Color.Empty;
            this.dsktbx_Account.WaterFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsktbx_Account.WaterText = "账号/手机/邮箱";
            this.dsktbx_Account.WaterTextOffset = new System.Drawing.Point(0, 0);
            this.dsktbx_Account.TextChanged += new System.EventHandler(this.dsktbx_Account_TextChanged);
            // 
            // duibtn_Accout
            // 
            this.duibtn_Accout.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.login_accountNorml;
            this.duibtn_Accout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.duibtn_Accout.BaseColor = System.Drawing.Color.Transparent;
            this.duibtn_Accout.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.duibtn_Accout.HoverColor = System.Drawing.Color.Empty;
            this.duibtn_Accout.IsPureColor = true;
            this.duibtn_Accout.Location = new System.Drawing.Point(254, 2);
            this.duibtn_Accout.Name = "duibtn_Accout";
            this.duibtn_Accout.PressColor = System.Drawing.Color.Empty;
            this.duibtn_Accout.RoundStyle = DSkin.Common.RoundStyle.None;
            this.duibtn_Accout.ShowBorder = false;
            this.duibtn_Accout.Size = new System.Drawing.Size(30, 24);
            this.duibtn_Accout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.duibtn_Accout.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(this.duibtn_Accout_MouseClick);
            // 
            // dskpnl_Password
            // 
            this.dskpnl_Password.BackColor = System.Drawing.Color.Transparent;
            this.dskpnl_Password.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.dskpnl_Password.Borders.BottomWidth = 2;
            this.dskpnl_Password.Borders.LeftWidth = 0;
            this.dskpnl_Password.Borders.RightWidth = 0;
            this.dskpnl_Password.Borders.TopWidth = 0;
            this.dskpnl_Password.Controls.Add(this.dsklbl_ErrorPassword);
            this.dskpnl_Password.Controls.Add(this.dsktbx_Password);
            this.dskpnl_Password.Location = new System.Drawing.Point(0, 54);
            this.dskpnl_Password.Name = "dskpnl_Password";
            this.dskpnl_Password.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpnl_Password.RightBottom")));
            this.dskpnl_Password.Size = new System.Drawing.Size(320, 45);
            this.dskpnl_Password.TabIndex = 6;
            this.dskpnl_Password.Text = "dSkinPanel1";
            // 
            // dsklbl_ErrorPassword
            // 
            this.dsklbl_ErrorPassword.AutoSize = false;
            this.dsklbl_ErrorPassword.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsklbl_ErrorPassword.ForeColor = System.Drawing.Color.Red;
            this.dsklbl_ErrorPassword.Location = new System.Drawing.Point(178, 3);
            this.dsklbl_ErrorPassword.Name = "dsklbl_ErrorPassword";
            this.dsklbl_ErrorPassword.Size = new System.Drawing.Size(142, 28);
            this.dsklbl_ErrorPassword.TabIndex = 10;
            this.dsklbl_ErrorPassword.Text = "密码错误";
            this.dsklbl_ErrorPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dsklbl_ErrorPassword.Visible = false;
            // 
            // dsktbx_Password
            // 
            this.dsktbx_Password.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dsktbx_Password.BitmapCache = false;
            this.dsktbx_Password.Borders.AllWidth = 0;
            this.dsktbx_Password.Borders.BottomWidth = 0;
            this.dsktbx_Password.Borders.LeftWidth = 0;
            this.dsktbx_Password.Borders.RightWidth = 0;
            this.dsktbx_Password.Borders.TopWidth = 0;
            this.dsktbx_Password.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dsktbx_Password.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsktbx_Password.Location = new System.Drawing.Point(16, 8);
            this.dsktbx_Password.Name = "dsktbx_Password";
            this.dsktbx_Password.PasswordChar = '●';
            this.dsktbx_Password.Size = new System.Drawing.Size(291, 33);
            this.dsktbx_Password.TabIndex = 0;
            this.dsktbx_Password.TransparencyKey = System.Drawing.Color.Empty;
            this.dsktbx_Password.WaterFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsktbx_Password.WaterText = "密码";
            this.dsktbx_Password.WaterTextOffset = new System.Drawing.Point(0, 0);
            this.dsktbx_Password.TextChanged += new System.EventHandler(this.dsktbx_Password_TextChanged);
            // 
            // dskbtn_Login
            // 
            this.dskbtn_Login.AdaptImage = true;
            this.dskbtn_Login.BaseColor = System.Drawing.Color.DodgerBlue;
            this.dskbtn_Login.ButtonBorderColor = System.Drawing.Color.Gray;
            this.dskbtn_Login.ButtonBorderWidth = 0;
            this.dskbtn_Login.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_Login.EffectValue = 0;
            this.dskbtn_Login.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dskbtn_Login.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dskbtn_Login.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_Login.HoverImage = null;
            this.dskbtn_Login.IsPureColor = true;
            this.dskbtn_Login.Location = new System.Drawing.Point(79, 290);
            this.dskbtn_Login.Name = "dskbtn_Login";
            this.dskbtn_Login.NormalImage = null;
            this.dskbtn_Login.PressColor = System.Drawing.Color.Empty;
            this.dskbtn_Login.PressedImage = null;
            this.dskbtn_Login.Radius = 10;
            this.dskbtn_Login.ShowButtonBorder = true;
            this.dskbtn_Login.Size = new System.Drawing.Size(320, 45);
            this.dskbtn_Login.TabIndex = 10;
            this.dskbtn_Login.Text = "登录";
            this.dskbtn_Login.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_Login.TextPadding = 0;
            this.dskbtn_Login.Click += new System.EventHandler(this.dskbtn_Login_Click);
            // 
            // dskbtn_Close
            // 
            this.dskbtn_Close.AdaptImage = true;
            this.dskbtn_Close.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.frm_close;
            this.dskbtn_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.dskbtn_Close.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtn_Close.ButtonBorderColor = System.Drawing.Color.Gray;
            this.dskbtn_Close.ButtonBorderWidth = 1;
            this.dskbtn_Close.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_Close.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_Close.HoverImage = null;
            this.dskbtn_Close.IsPureColor = true;
            this.dskbtn_Close.Location = new System.Drawing.Point(440, 3);
            this.dskbtn_Close.Name = "dskbtn_Close";
            this.dskbtn_Close.NormalImage = null;
            this.dskbtn_Close.PressColor = System.Drawing.Color.Empty;
            this.dskbtn_Close.PressedImage = null;
            this.dskbtn_Close.Radius = 10;
            this.dskbtn_Close.ShowButtonBorder = false;
            this.dskbtn_Close.Size = new System.Drawing.Size(37, 30);
            this.dskbtn_Close.TabIndex = 11;
            this.dskbtn_Close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_Close.TextPadding = 0;
            this.dskbtn_Close.Click += new System.EventHandler(this.dskbtn_Close_Click);
            // 
            // dSkinPanel2
            // 
            this.dSkinPanel2.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel2.Controls.Add(this.dskbtn_Area);
            this.dSkinPanel2.Controls.Add(this.dskbtn_Close);
            this.dSkinPanel2.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel2.RightBottom")));
            this.dSkinPanel2.Size = new System.Drawing.Size(480, 160);
            this.dSkinPanel2.TabIndex = 12;
            this.dSkinPanel2.Text = "dSkinPanel2";
            // 
            // dskbtn_Area
            // 
            this.dskbtn_Area.AdaptImage = true;
            this.dskbtn_Area.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtn_Area.ButtonBorderColor = System.Drawing.Color.Gray;
            this.dskbtn_Area.ButtonBorderWidth = 1;
            this.dskbtn_Area.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_Area.DUIControls.Add(this.duiButton1);
            this.dskbtn_Area.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dskbtn_Area.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dskbtn_Area.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_Area.HoverImage = null;
            this.dskbtn_Area.IsPureColor = true;
            this.dskbtn_Area.Location = new System.Drawing.Point(16, 3);
            this.dskbtn_Area.Name = "dskbtn_Area";
            this.dskbtn_Area.NormalImage = null;
            this.dskbtn_Area.PressColor = System.Drawing.Color.Empty;
            this.dskbtn_Area.PressedImage = null;
            this.dskbtn_Area.Radius = 10;
            this.dskbtn_Area.ShowButtonBorder = false;
            this.dskbtn_Area.Size = new System.Drawing.Size(75, 30);
            this.dskbtn_Area.TabIndex = 12;
            this.dskbtn_Area.Text = "通用";
            this.dskbtn_Area.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dskbtn_Area.TextPadding = 0;
            this.dskbtn_Area.Click += new System.EventHandler(this.dskbtn_Area_Click);
            // 
            // duiButton1
            // 
            this.duiButton1.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.pull_down;
            this.duiButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.duiButton1.BaseColor = System.Drawing.Color.Transparent;
            this.duiButton1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.duiButton1.HoverColor = System.Drawing.Color.Empty;
            this.duiButton1.IsPureColor = true;
            this.duiButton1.Location = new System.Drawing.Point(30, 2);
            this.duiButton1.Name = "duiButton1";
            this.duiButton1.PressColor = System.Drawing.Color.Empty;
            this.duiButton1.ShowBorder = false;
            this.duiButton1.ShowButtonBorder = false;
            this.duiButton1.Size = new System.Drawing.Size(20, 24);
            this.duiButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dskcbx_Rember
            // 
            this.dskcbx_Rember.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dskcbx_Rember.Checked = false;
            this.dskcbx_Rember.CheckFlagColor = System.Drawing.Color.DodgerBlue;
            this.dskcbx_Rember.CheckFlagColorDisabled = System.Drawing.Color.Gray;
            this.dskcbx_Rember.CheckRectBackColorDisabled = System.Drawing.Color.Silver;
            this.dskcbx_Rember.CheckRectBackColorHighLight = System.Drawing.Color.White;
            this.dskcbx_Rember.CheckRectBackColorNormal = System.Drawing.Color.White;
            this.dskcbx_Rember.CheckRectBackColorPressed = System.Drawing.Color.White;
            this.dskcbx_Rember.CheckRectColor = System.Drawing.Color.LightGray;
            this.dskcbx_Rember.CheckRectColorDisabled = System.Drawing.Color.Gray;
            this.dskcbx_Rember.CheckRectWidth = 14;
            this.dskcbx_Rember.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.dskcbx_Rember.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.dskcbx_Rember.InnerPaddingWidth = 2;
            this.dskcbx_Rember.InnerRectInflate = 3;
            this.dskcbx_Rember.Location = new System.Drawing.Point(79, 268);
            this.dskcbx_Rember.Name = "dskcbx_Rember";
            this.dskcbx_Rember.Size = new System.Drawing.Size(88, 22);
            this.dskcbx_Rember.SpaceBetweenCheckMarkAndText = 3;
            this.dskcbx_Rember.TabIndex = 13;
            this.dskcbx_Rember.Text = "记住密码";
            this.dskcbx_Rember.TextColorDisabled = System.Drawing.SystemColors.GrayText;
            this.dskcbx_Rember.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // FrmLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.login_background;
            this.ClientSize = new System.Drawing.Size(480, 350);
            this.Controls.Add(this.dskcbx_Rember);
            this.Controls.Add(this.dSkinPanel2);
            this.Controls.Add(this.dskbtn_Login);
            this.Controls.Add(this.dSkinPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmLogin";
            this.Radius = 6;
            this.ShadowColor = System.Drawing.Color.Gray;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.Text = "";
            this.Activated += new System.EventHandler(this.FrmLogin_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmLogin_FormClosing);
            this.Load += new System.EventHandler(this.FrmLogin_Load);
            this.dSkinPanel1.ResumeLayout(false);
            this.dskpal_Account.ResumeLayout(false);
            this.dskpal_Account.PerformLayout();
            this.dskpnl_Password.ResumeLayout(false);
            this.dskpnl_Password.PerformLayout();
            this.dSkinPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DSkin.Controls.DSkinPanel dSkinPanel1;
        private DSkin.Controls.DSkinLabel dsklbl_ErrorPassword;
        private DSkin.Controls.DSkinLabel dsklbl_ErrorAccount;
        private DSkin.Controls.DSkinTextBox dsktbx_Account;
        private DSkin.Controls.DSkinTextBox dsktbx_Password;
        private DSkin.Controls.DSkinButton dskbtn_Login;
        private DSkin.Controls.DSkinButton dskbtn_Close;
        private DSkin.Controls.DSkinPanel dSkinPanel2;
        private DSkin.Controls.DSkinButton dskbtn_Area;
        private DSkin.DirectUI.DuiButton duiButton1;
        private DSkin.Controls.DSkinPanel dskpal_Account;
        private DSkin.Controls.DSkinPanel dskpnl_Password;
        private DSkin.DirectUI.DuiButton duibtn_Accout;
        private DSkin.Controls.DSkinCheckBox dskcbx_Rember;
    }
}
