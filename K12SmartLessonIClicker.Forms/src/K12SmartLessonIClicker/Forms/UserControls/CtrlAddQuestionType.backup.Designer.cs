namespace K12SmartLessonIClicker.Forms.UserControls
{
    partial class CtrlAddQuestionType_backup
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlAddQuestionType_backup));
            this.dskpnlTop = new DSkin.Controls.DSkinPanel();
            this.dskbtnEdit = new DSkin.Controls.DSkinButton();
            this.dsklblTitle = new DSkin.Controls.DSkinLabel();
            this.dskTitle = new DSkin.Controls.DSkinTextBox();
            this.dskbtnDel = new DSkin.Controls.DSkinButton();
            this.dSkinLabel2 = new DSkin.Controls.DSkinLabel();
            this.dskpanelCount = new DSkin.Controls.DSkinPanel();
            this.dsktxtCount = new DSkin.Controls.DSkinTextBox();
            this.dskbtnAdd = new DSkin.Controls.DSkinButton();
            this.dskbtnMinus = new DSkin.Controls.DSkinButton();
            this.dsklblSrartNum = new DSkin.Controls.DSkinLabel();
            this.dskpanelSrartNum = new DSkin.Controls.DSkinPanel();
            this.dsktxtSrartNumber = new DSkin.Controls.DSkinTextBox();
            this.dskbtnNumAdd = new DSkin.Controls.DSkinButton();
            this.dskbtnNumMinus = new DSkin.Controls.DSkinButton();
            this.dskpnlStartNum = new DSkin.Controls.DSkinPanel();
            this.dskpnlScore = new DSkin.Controls.DSkinPanel();
            this.dSkinLabel3 = new DSkin.Controls.DSkinLabel();
            this.dSkinPanel3 = new DSkin.Controls.DSkinPanel();
            this.dsktxtScore = new DSkin.Controls.DSkinTextBox();
            this.btnScoreAdd = new DSkin.Controls.DSkinButton();
            this.btnScoreMinus = new DSkin.Controls.DSkinButton();
            this.dskpnlTop.SuspendLayout();
            this.dskpanelCount.SuspendLayout();
            this.dskpanelSrartNum.SuspendLayout();
            this.dskpnlStartNum.SuspendLayout();
            this.dskpnlScore.SuspendLayout();
            this.dSkinPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // dskpnlTop
            // 
            this.dskpnlTop.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
            this.dskpnlTop.Controls.Add(this.dskbtnEdit);
            this.dskpnlTop.Controls.Add(this.dsklblTitle);
            this.dskpnlTop.Controls.Add(this.dskTitle);
            this.dskpnlTop.Controls.Add(this.dskbtnDel);
            this.dskpnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.dskpnlTop.Location = new System.Drawing.Point(0, 0);
            this.dskpnlTop.Name = "dskpnlTop";
            this.dskpnlTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpnlTop.RightBottom")));
            this.dskpnlTop.Size = new System.Drawing.Size(580, 34);
            this.dskpnlTop.TabIndex = 0;
            this.dskpnlTop.Text = "dSkinPanel1";
            this.dskpnlTop.Click += new System.EventHandler(this.dskpnlTop_Click);
            // 
            // dskbtnEdit
            // 
            this.dskbtnEdit.AdaptImage = true;
            this.dskbtnEdit.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.edit_updata;
            this.dskbtnEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dskbtnEdit.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtnEdit.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.dskbtnEdit.ButtonBorderWidth = 1;
            this.dskbtnEdit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtnEdit.HoverColor = System.Drawing.Color.Empty;
            this.dskbtnEdit.HoverImage = null;
            this.dskbtnEdit.IsPureColor = true;
            this.dskbtnEdit.Location = new System.Drawing.Point(520, 10);
            this.dskbtnEdit.Name = "dskbtnEdit";
            this.dskbtnEdit.NormalImage = null;
            this.dskbtnEdit.PressColor = System.Drawing.Color.Empty;
            this.dskbtnEdit.PressedImage = null;
            this.dskbtnEdit.Radius = 0;
            this.dskbtnEdit.ShowButtonBorder = true;
            this.dskbtnEdit.Size = new System.Drawing.Size(15, 15);
            this.dskbtnEdit.TabIndex = 1;
            this.dskbtnEdit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtnEdit.TextPadding = 0;
            this.dskbtnEdit.Click += new System.EventHandler(this.dskbtnEdit_Click);
            // 
            // dsklblTitle
            // 
            this.dsklblTitle.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold);
            this.dsklblTitle.ForeColor = System.Drawing.Color.FromArgb(74, 74, 74);
            this.dsklblTitle.Location = new System.Drawing.Point(18, 6);
            this.dsklblTitle.Name = "dsklblTitle";
            this.dsklblTitle.Size = new System.Drawing.Size(36, 22);
            this.dsklblTitle.TabIndex = 6;
            this.dsklblTitle.Text = "一、";
            // 
            // dskTitle
            // 
            this.dskTitle.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
            this.dskTitle.BitmapCache = false;
            this.dskTitle.BorderColor = System.Drawing.Color.Transparent;
            this.dskTitle.Borders.AllWidth = 0;
            this.dskTitle.Borders.BottomWidth = 0;
            this.dskTitle.Borders.LeftWidth = 0;
            this.dskTitle.Borders.RightWidth = 0;
            this.dskTitle.Borders.TopWidth = 0;
            this.dskTitle.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(244, 244, 244);
            this.dskTitle.DuiBackgroundRender.BorderWidth = 0;
            this.dskTitle.DuiBackgroundRender.RenderBorders = true;
            this.dskTitle.Enabled = false;
            this.dskTitle.FocusedBorderColor = System.Drawing.Color.Transparent;
            this.dskTitle.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold);
            this.dskTitle.ForeColor = System.Drawing.Color.FromArgb(74, 74, 74);
            this.dskTitle.HoverBorderColor = System.Drawing.Color.Transparent;
            this.dskTitle.Location = new System.Drawing.Point(54, 4);
            this.dskTitle.MaxLength = 11;
            this.dskTitle.Name = "dskTitle";
            this.dskTitle.Size = new System.Drawing.Size(204, 27);
            this.dskTitle.TabIndex = 6;
            this.dskTitle.Text = "选择题";
            this.dskTitle.TransparencyKey = System.Drawing.Color.Empty;
            this.dskTitle.WaterFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dskTitle.WaterText = "";
            this.dskTitle.WaterTextOffset = new System.Drawing.Point(0, 0);
            this.dskTitle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dskTitle_KeyPress);
            this.dskTitle.Leave += new System.EventHandler(this.dskTitle_Leave);
            // 
            // dskbtnDel
            // 
            this.dskbtnDel.AdaptImage = true;
            this.dskbtnDel.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.edit_delete;
            this.dskbtnDel.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtnDel.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.dskbtnDel.ButtonBorderWidth = 1;
            this.dskbtnDel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtnDel.HoverColor = System.Drawing.Color.Empty;
            this.dskbtnDel.HoverImage = null;
            this.dskbtnDel.IsPureColor = true;
            this.dskbtnDel.Location = new System.Drawing.Point(550, 10);
            this.dskbtnDel.Name = "dskbtnDel";
            this.dskbtnDel.NormalImage = null;
            this.dskbtnDel.PressColor = System.Drawing.Color.Empty;
            this.dskbtnDel.PressedImage = null;
            this.dskbtnDel.Radius = 0;
            this.dskbtnDel.ShowButtonBorder = true;
            this.dskbtnDel.Size = new System.Drawing.Size(15, 15);
            this.dskbtnDel.TabIndex = 2;
            this.dskbtnDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtnDel.TextPadding = 0;
            this.dskbtnDel.Click += new System.EventHandler(this.dskbtnDel_Click);
            // 
            // dSkinLabel2
            // 
            this.dSkinLabel2.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel2.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.dSkinLabel2.Location = new System.Drawing.Point(20, 49);
            this.dSkinLabel2.Name = "dSkinLabel2";
            this.dSkinLabel2.Size = new System.Drawing.Size(32, 19);
            this.dSkinLabel2.TabIndex = 1;
            this.dSkinLabel2.Text = "题数";
            // 
            // dskpanelCount
            // 
            this.dskpanelCount.BackColor = System.Drawing.Color.Transparent;
            this.dskpanelCount.Borders.AllWidth = 0;
            this.dskpanelCount.Borders.BottomWidth = 0;
            this.dskpanelCount.Borders.LeftWidth = 0;
            this.dskpanelCount.Borders.RightWidth = 0;
            this.dskpanelCount.Borders.TopWidth = 0;
            this.dskpanelCount.Controls.Add(this.dsktxtCount);
            this.dskpanelCount.Controls.Add(this.dskbtnAdd);
            this.dskpanelCount.Controls.Add(this.dskbtnMinus);
            this.dskpanelCount.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.dskpanelCount.DuiBackgroundRender.Radius = 25;
            this.dskpanelCount.DuiBackgroundRender.RenderBorders = true;
            this.dskpanelCount.Location = new System.Drawing.Point(59, 43);
            this.dskpanelCount.Name = "dskpanelCount";
            this.dskpanelCount.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpanelCount.RightBottom")));
            this.dskpanelCount.Size = new System.Drawing.Size(120, 30);
            this.dskpanelCount.TabIndex = 2;
            this.dskpanelCount.Text = "dSkinPanel2";
            // 
            // dsktxtCount
            // 
            this.dsktxtCount.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.dsktxtCount.BitmapCache = false;
            this.dsktxtCount.BorderColor = System.Drawing.Color.Transparent;
            this.dsktxtCount.Borders.AllWidth = 0;
            this.dsktxtCount.Borders.BottomWidth = 0;
            this.dsktxtCount.Borders.LeftWidth = 0;
            this.dsktxtCount.Borders.RightWidth = 0;
            this.dsktxtCount.Borders.TopWidth = 0;
            this.dsktxtCount.DuiBackgroundRender.BorderWidth = 0;
            this.dsktxtCount.FocusedBorderColor = System.Drawing.Color.FromArgb(0, 122, 255);
            this.dsktxtCount.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dsktxtCount.ForeColor = System.Drawing.Color.FromArgb(74, 74, 74);
            this.dsktxtCount.HoverBorderColor = System.Drawing.Color.FromArgb(0, 122, 255);
            this.dsktxtCount.Location = new System.Drawing.Point(45, 1);
            this.dsktxtCount.MaxLength = 3;
            this.dsktxtCount.Name = "dsktxtCount";
            this.dsktxtCount.Size = new System.Drawing.Size(32, 27);
            this.dsktxtCount.TabIndex = 5;
            this.dsktxtCount.Text = "1";
            this.dsktxtCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dsktxtCount.TransparencyKey = System.Drawing.Color.Empty;
            this.dsktxtCount.WaterFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dsktxtCount.WaterText = "";
            this.dsktxtCount.WaterTextOffset = new System.Drawing.Point(0, 0);
            this.dsktxtCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dsktxtCount_KeyPress);
            // 
            // dskbtnAdd
            // 
            this.dskbtnAdd.AdaptImage = true;
            this.dskbtnAdd.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtnAdd.Borders.AllWidth = 0;
            this.dskbtnAdd.Borders.BottomWidth = 0;
            this.dskbtnAdd.Borders.LeftWidth = 0;
            this.dskbtnAdd.Borders.RightWidth = 0;
            this.dskbtnAdd.Borders.TopWidth = 0;
            this.dskbtnAdd.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.dskbtnAdd.ButtonBorderWidth = 0;
            this.dskbtnAdd.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtnAdd.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.dskbtnAdd.ForeColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.dskbtnAdd.HoverColor = System.Drawing.Color.Empty;
            this.dskbtnAdd.HoverImage = null;
            this.dskbtnAdd.IsPureColor = true;
            this.dskbtnAdd.Location = new System.Drawing.Point(90, 0);
            this.dskbtnAdd.Name = "dskbtnAdd";
            this.dskbtnAdd.NormalImage = null;
            this.dskbtnAdd.PressColor = System.Drawing.Color.Empty;
            this.dskbtnAdd.PressedImage = null;
            this.dskbtnAdd.Radius = 30;
            this.dskbtnAdd.ShowButtonBorder = true;
            this.dskbtnAdd.Size = new System.Drawing.Size(30, 30);
            this.dskbtnAdd.TabIndex = 4;
            this.dskbtnAdd.Text = "+";
            this.dskbtnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtnAdd.TextPadding = 0;
            this.dskbtnAdd.Click += new System.EventHandler(this.dskbtnAdd_Click);
            // 
            // dskbtnMinus
            // 
            this.dskbtnMinus.AdaptImage = true;
            this.dskbtnMinus.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtnMinus.Borders.AllWidth = 0;
            this.dskbtnMinus.Borders.BottomWidth = 0;
            this.dskbtnMinus.Borders.LeftWidth = 0;
            this.dskbtnMinus.Borders.RightWidth = 0;
            this.dskbtnMinus.Borders.TopWidth = 0;
            this.dskbtnMinus.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.dskbtnMinus.ButtonBorderWidth = 0;
            this.dskbtnMinus.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtnMinus.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.dskbtnMinus.ForeColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.dskbtnMinus.HoverColor = System.Drawing.Color.Empty;
            this.dskbtnMinus.HoverImage = null;
            this.dskbtnMinus.IsPureColor = true;
            this.dskbtnMinus.Location = new System.Drawing.Point(0, 0);
            this.dskbtnMinus.Name = "dskbtnMinus";
            this.dskbtnMinus.NormalImage = null;
            this.dskbtnMinus.PressColor = System.Drawing.Color.Empty;
            this.dskbtnMinus.PressedImage = null;
            this.dskbtnMinus.Radius = 30;
            this.dskbtnMinus.ShowButtonBorder = true;
            this.dskbtnMinus.Size = new System.Drawing.Size(30, 30);
            this.dskbtnMinus.TabIndex = 3;
            this.dskbtnMinus.Text = "-";
            this.dskbtnMinus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtnMinus.TextPadding = 0;
            this.dskbtnMinus.Click += new System.EventHandler(this.dskbtnMinus_Click);
            // 
            // dsklblSrartNum
            // 
            this.dsklblSrartNum.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dsklblSrartNum.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.dsklblSrartNum.Location = new System.Drawing.Point(7, 10);
            this.dsklblSrartNum.Name = "dsklblSrartNum";
            this.dsklblSrartNum.Size = new System.Drawing.Size(58, 19);
            this.dsklblSrartNum.TabIndex = 3;
            this.dsklblSrartNum.Text = "起始题号";
            // 
            // dskpanelSrartNum
            // 
            this.dskpanelSrartNum.BackColor = System.Drawing.Color.Transparent;
            this.dskpanelSrartNum.Borders.AllWidth = 0;
            this.dskpanelSrartNum.Borders.BottomWidth = 0;
            this.dskpanelSrartNum.Borders.LeftWidth = 0;
            this.dskpanelSrartNum.Borders.RightWidth = 0;
            this.dskpanelSrartNum.Borders.TopWidth = 0;
            this.dskpanelSrartNum.Controls.Add(this.dsktxtSrartNumber);
            this.dskpanelSrartNum.Controls.Add(this.dskbtnNumAdd);
            this.dskpanelSrartNum.Controls.Add(this.dskbtnNumMinus);
            this.dskpanelSrartNum.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.dskpanelSrartNum.DuiBackgroundRender.Radius = 25;
            this.dskpanelSrartNum.DuiBackgroundRender.RenderBorders = true;
            this.dskpanelSrartNum.Location = new System.Drawing.Point(74, 4);
            this.dskpanelSrartNum.Name = "dskpanelSrartNum";
            this.dskpanelSrartNum.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpanelSrartNum.RightBottom")));
            this.dskpanelSrartNum.Size = new System.Drawing.Size(120, 30);
            this.dskpanelSrartNum.TabIndex = 5;
            this.dskpanelSrartNum.Text = "dSkinPanel3";
            // 
            // dsktxtSrartNumber
            // 
            this.dsktxtSrartNumber.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.dsktxtSrartNumber.BitmapCache = false;
            this.dsktxtSrartNumber.BorderColor = System.Drawing.Color.Transparent;
            this.dsktxtSrartNumber.Borders.AllWidth = 0;
            this.dsktxtSrartNumber.Borders.BottomWidth = 0;
            this.dsktxtSrartNumber.Borders.LeftWidth = 0;
            this.dsktxtSrartNumber.Borders.RightWidth = 0;
            this.dsktxtSrartNumber.Borders.TopWidth = 0;
            this.dsktxtSrartNumber.DuiBackgroundRender.BorderColor = System.Drawing.Color.BlanchedAlmond;
            this.dsktxtSrartNumber.FocusedBorderColor = System.Drawing.Color.FromArgb(0, 122, 255);
            this.dsktxtSrartNumber.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dsktxtSrartNumber.ForeColor = System.Drawing.Color.FromArgb(74, 74, 74);
            this.dsktxtSrartNumber.HoverBorderColor = System.Drawing.Color.FromArgb(0, 122, 255);
            this.dsktxtSrartNumber.Location = new System.Drawing.Point(45, 1);
            this.dsktxtSrartNumber.MaxLength = 2;
            this.dsktxtSrartNumber.Name = "dsktxtSrartNumber";
            this.dsktxtSrartNumber.Size = new System.Drawing.Size(32, 27);
            this.dsktxtSrartNumber.TabIndex = 6;
            this.dsktxtSrartNumber.Text = "1";
            this.dsktxtSrartNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dsktxtSrartNumber.TransparencyKey = System.Drawing.Color.Empty;
            this.dsktxtSrartNumber.WaterFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dsktxtSrartNumber.WaterText = "";
            this.dsktxtSrartNumber.WaterTextOffset = new System.Drawing.Point(0, 0);
            this.dsktxtSrartNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dsktxtSrartNumber_KeyPress);
            // 
            // dskbtnNumAdd
            // 
            this.dskbtnNumAdd.AdaptImage = true;
            this.dskbtnNumAdd.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtnNumAdd.Borders.AllWidth = 0;
            this.dskbtnNumAdd.Borders.BottomWidth = 0;
            this.dskbtnNumAdd.Borders.LeftWidth = 0;
            this.dskbtnNumAdd.Borders.RightWidth = 0;
            this.dskbtnNumAdd.Borders.TopWidth = 0;
            this.dskbtnNumAdd.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.dskbtnNumAdd.ButtonBorderWidth = 0;
            this.dskbtnNumAdd.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtnNumAdd.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.dskbtnNumAdd.ForeColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.dskbtnNumAdd.HoverColor = System.Drawing.Color.Empty;
            this.dskbtnNumAdd.HoverImage = null;
            this.dskbtnNumAdd.IsPureColor = true;
            this.dskbtnNumAdd.Location = new System.Drawing.Point(90, 0);
            this.dskbtnNumAdd.Name = "dskbtnNumAdd";
            this.dskbtnNumAdd.NormalImage = null;
            this.dskbtnNumAdd.PressColor = System.Drawing.Color.Empty;
            this.dskbtnNumAdd.PressedImage = null;
            this.dskbtnNumAdd.Radius = 30;
            this.dskbtnNumAdd.ShowButtonBorder = true;
            this.dskbtnNumAdd.Size = new System.Drawing.Size(30, 30);
            this.dskbtnNumAdd.TabIndex = 4;
            this.dskbtnNumAdd.Text = "+";
            this.dskbtnNumAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtnNumAdd.TextPadding = 0;
            this.dskbtnNumAdd.Click += new System.EventHandler(this.dskbtnNumAdd_Click);
            // 
            // dskbtnNumMinus
            // 
            this.dskbtnNumMinus.AdaptImage = true;
            this.dskbtnNumMinus.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtnNumMinus.Borders.AllWidth = 0;
            this.dskbtnNumMinus.Borders.BottomWidth = 0;
            this.dskbtnNumMinus.Borders.LeftWidth = 0;
            this.dskbtnNumMinus.Borders.RightWidth = 0;
            this.dskbtnNumMinus.Borders.TopWidth = 0;
            this.dskbtnNumMinus.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.dskbtnNumMinus.ButtonBorderWidth = 0;
            this.dskbtnNumMinus.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtnNumMinus.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Bold);
            this.dskbtnNumMinus.ForeColor = System.Drawing.Color.FromArgb(155, 155, 155);
            this.dskbtnNumMinus.HoverColor = System.Drawing.Color.Empty;
            this.dskbtnNumMinus.HoverImage = null;
            this.dskbtnNumMinus.IsPureColor = true;
            this.dskbtnNumMinus.Location = new System.Drawing.Point(0, 0);
            this.dskbtnNumMinus.Name = "dskbtnNumMinus";
            this.dskbtnNumMinus.NormalImage = null;
            this.dskbtnNumMinus.PressColor = System.Drawing.Color.Empty;
            this.dskbtnNumMinus.PressedImage = null;
            this.dskbtnNumMinus.Radius = 30;
            this.dskbtnNumMinus.ShowButtonBorder = true;
            this.dskbtnNumMinus.Size = new System.Drawing.Size(30, 30);
            this.dskbtnNumMinus.TabIndex = 3;
            this.dskbtnNumMinus.Text = "-";
            this.dskbtnNumMinus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtnNumMinus.TextPadding = 0;
            this.dskbtnNumMinus.Click += new System.EventHandler(this.dskbtnNumMinus_Click);
            // 
            // dskpnlStartNum
            // 
            this.dskpnlStartNum.BackColor = System.Drawing.Color.Transparent;
            this.dskpnlStartNum.Controls.Add(this.dsklblSrartNum);
            this.dskpnlStartNum.Controls.Add(this.dskpanelSrartNum);
            this.dskpnlStartNum.Location = new System.Drawing.Point(378, 39);
            this.dskpnlStartNum.Name = "dskpnlStartNum";
            this.dskpnlStartNum.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpnlStartNum.RightBottom")));
            this.dskpnlStartNum.Size = new System.Drawing.Size(200, 40);
            this.dskpnlStartNum.TabIndex = 7;
            this.dskpnlStartNum.Text = "dSkinPanel1";
            // 
            // dskpnlScore
            // 
            this.dskpnlScore.BackColor = System.Drawing.Color.Transparent;
            this.dskpnlScore.Controls.Add(this.dSkinLabel3);
            this.dskpnlScore.Controls.Add(this.dSkinPanel3);
            this.dskpnlScore.Location = new System.Drawing.Point(190, 39);
            this.dskpnlScore.Name = "dskpnlScore";
            this.dskpnlScore.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpnlScore.RightBottom")));
            this.dskpnlScore.Size = new System.Drawing.Size(180, 40);
            this.dskpnlScore.TabIndex = 8;
            this.dskpnlScore.Text = "dSkinPanel2";
            // 
            // dSkinLabel3
            // 
            this.dSkinLabel3.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinLabel3.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.dSkinLabel3.Location = new System.Drawing.Point(8, 10);
            this.dSkinLabel3.Name = "dSkinLabel3";
            this.dSkinLabel3.Size = new System.Drawing.Size(45, 19);
            this.dSkinLabel3.TabIndex = 3;
            this.dSkinLabel3.Text = "小题分";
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
            this.dSkinPanel3.Location = new System.Drawing.Point(57, 4);
            this.dSkinPanel3.Name = "dSkinPanel3";
            this.dSkinPanel3.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel3.RightBottom")));
            this.dSkinPanel3.Size = new System.Drawing.Size(120, 30);
            this.dSkinPanel3.TabIndex = 5;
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
            this.dsktxtScore.Enabled = false;
            this.dsktxtScore.FocusedBorderColor = System.Drawing.Color.FromArgb(0, 122, 255);
            this.dsktxtScore.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dsktxtScore.ForeColor = System.Drawing.Color.FromArgb(74, 74, 74);
            this.dsktxtScore.HoverBorderColor = System.Drawing.Color.FromArgb(0, 122, 255);
            this.dsktxtScore.Location = new System.Drawing.Point(41, 1);
            this.dsktxtScore.MaxLength = 4;
            this.dsktxtScore.Name = "dsktxtScore";
            this.dsktxtScore.Size = new System.Drawing.Size(40, 27);
            this.dsktxtScore.TabIndex = 6;
            this.dsktxtScore.Text = "1";
            this.dsktxtScore.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dsktxtScore.TransparencyKey = System.Drawing.Color.Empty;
            this.dsktxtScore.WaterFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dsktxtScore.WaterText = "";
            this.dsktxtScore.WaterTextOffset = new System.Drawing.Point(0, 0);
            this.dsktxtScore.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dsktxtScore_KeyPress);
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
            this.btnScoreAdd.Location = new System.Drawing.Point(90, 0);
            this.btnScoreAdd.Name = "btnScoreAdd";
            this.btnScoreAdd.NormalImage = null;
            this.btnScoreAdd.PressColor = System.Drawing.Color.Empty;
            this.btnScoreAdd.PressedImage = null;
            this.btnScoreAdd.Radius = 30;
            this.btnScoreAdd.ShowButtonBorder = true;
            this.btnScoreAdd.Size = new System.Drawing.Size(30, 30);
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
            this.btnScoreMinus.Name = "btnScoreMinus";
            this.btnScoreMinus.NormalImage = null;
            this.btnScoreMinus.PressColor = System.Drawing.Color.Empty;
            this.btnScoreMinus.PressedImage = null;
            this.btnScoreMinus.Radius = 30;
            this.btnScoreMinus.ShowButtonBorder = true;
            this.btnScoreMinus.Size = new System.Drawing.Size(30, 30);
            this.btnScoreMinus.TabIndex = 3;
            this.btnScoreMinus.Text = "-";
            this.btnScoreMinus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnScoreMinus.TextPadding = 0;
            this.btnScoreMinus.Click += new System.EventHandler(this.btnScoreMinus_Click);
            // 
            // CtrlAddQuestionType_backup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(249, 249, 249);
            this.Controls.Add(this.dskpnlScore);
            this.Controls.Add(this.dskpnlStartNum);
            this.Controls.Add(this.dskpanelCount);
            this.Controls.Add(this.dSkinLabel2);
            this.Controls.Add(this.dskpnlTop);
            this.Name = "CtrlAddQuestionType";
            this.Size = new System.Drawing.Size(580, 84);
            this.Click += new System.EventHandler(this.CtrlAddQuestionType_Click);
            this.dskpnlTop.ResumeLayout(false);
            this.dskpnlTop.PerformLayout();
            this.dskpanelCount.ResumeLayout(false);
            this.dskpanelCount.PerformLayout();
            this.dskpanelSrartNum.ResumeLayout(false);
            this.dskpanelSrartNum.PerformLayout();
            this.dskpnlStartNum.ResumeLayout(false);
            this.dskpnlStartNum.PerformLayout();
            this.dskpnlScore.ResumeLayout(false);
            this.dskpnlScore.PerformLayout();
            this.dSkinPanel3.ResumeLayout(false);
            this.dSkinPanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DSkin.Controls.DSkinPanel dskpnlTop;
        private DSkin.Controls.DSkinButton dskbtnDel;
        private DSkin.Controls.DSkinButton dskbtnEdit;
        private DSkin.Controls.DSkinLabel dSkinLabel2;
        private DSkin.Controls.DSkinPanel dskpanelCount;
        private DSkin.Controls.DSkinButton dskbtnMinus;
        private DSkin.Controls.DSkinButton dskbtnAdd;
        private DSkin.Controls.DSkinPanel dskpanelSrartNum;
        private DSkin.Controls.DSkinButton dskbtnNumAdd;
        private DSkin.Controls.DSkinButton dskbtnNumMinus;
        private DSkin.Controls.DSkinLabel dsklblSrartNum;
        private DSkin.Controls.DSkinTextBox dsktxtCount;
        private DSkin.Controls.DSkinTextBox dsktxtSrartNumber;
        private DSkin.Controls.DSkinTextBox dskTitle;
        private DSkin.Controls.DSkinLabel dsklblTitle;
        private DSkin.Controls.DSkinPanel dskpnlStartNum;
        private DSkin.Controls.DSkinPanel dskpnlScore;
        private DSkin.Controls.DSkinLabel dSkinLabel3;
        private DSkin.Controls.DSkinPanel dSkinPanel3;
        private DSkin.Controls.DSkinTextBox dsktxtScore;
        private DSkin.Controls.DSkinButton btnScoreAdd;
        private DSkin.Controls.DSkinButton btnScoreMinus;
    }
}
