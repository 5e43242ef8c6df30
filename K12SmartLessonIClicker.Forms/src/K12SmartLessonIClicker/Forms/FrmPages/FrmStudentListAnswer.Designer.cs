using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.Forms;
using K12SmartLessonIClicker.Forms.UserControls;

namespace K12SmartLessonIClicker.Forms.FrmPages
{
    partial class FrmStudentListAnswer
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmStudentListAnswer));
            this.dskbtn_Close = new DSkin.Controls.DSkinButton();
            this.dskbtn_Menu = new DSkin.Controls.DSkinButton();
            this.dskbtn_MinFrm = new DSkin.Controls.DSkinButton();
            this.dsklbl_T = new DSkin.Controls.DSkinLabel();
            this.dsklbl_TeacherAndCourse = new DSkin.Controls.DSkinLabel();
            this.dskpic_TeacherImage = new DSkin.Controls.DSkinPictureBox();
            this.dskbtn_Goback = new DSkin.Controls.DSkinButton();
            this.dsklbl_Title = new DSkin.Controls.DSkinLabel();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.PanelHeader = new DSkin.Controls.DSkinPanel();
            this.headerClassNameLabel = new DSkin.Controls.DSkinHtmlLabel();
            this.headerDescriptionPanel = new DSkin.Controls.DSkinPanel();
            this.headerSubmittedNumberLabel = new DSkin.Controls.DSkinLabel();
            this.headerUnsubmittedNumberLabel = new DSkin.Controls.DSkinLabel();
            this.headerTimeCountLabel1 = new DSkin.Controls.DSkinLabel();
            this.PanelBody = new DSkin.Controls.DSkinPanel();
            this.StudentListBox = new K12SmartLessonIClicker.Forms.UserControls.StudentListBox(this.components);
            this.PanelBottom = new DSkin.Controls.DSkinPanel();
            this.dBtnList = new DSkin.Controls.DSkinButton();
            this.dBtnGatherAnswer = new DSkin.Controls.DSkinButton();
            this.dBtnStopAnswer = new DSkin.Controls.DSkinButton();
            this.dskpnl_Control.SuspendLayout();
            this.PanelHeader.SuspendLayout();
            this.headerDescriptionPanel.SuspendLayout();
            this.PanelBody.SuspendLayout();
            this.PanelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // dskpnl_Control
            // 
            this.dskpnl_Control.Controls.Add(this.PanelBody);
            this.dskpnl_Control.Controls.Add(this.PanelHeader);
            this.dskpnl_Control.Controls.Add(this.PanelBottom);
            this.dskpnl_Control.Location = new System.Drawing.Point(0, 96);
            this.dskpnl_Control.Margin = new System.Windows.Forms.Padding(2);
            this.dskpnl_Control.Size = new System.Drawing.Size(1354, 662);
            // 
            // dskbtn_Close
            // 
            this.dskbtn_Close.AdaptImage = true;
            this.dskbtn_Close.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dskbtn_Close.BackgroundImage")));
            this.dskbtn_Close.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.dskbtn_Close.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtn_Close.ButtonBorderColor = System.Drawing.Color.Gray;
            this.dskbtn_Close.ButtonBorderWidth = 1;
            this.dskbtn_Close.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_Close.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_Close.HoverImage = null;
            this.dskbtn_Close.IsPureColor = true;
            this.dskbtn_Close.Location = new System.Drawing.Point(211, 3);
            this.dskbtn_Close.Name = "dskbtn_Close";
            this.dskbtn_Close.NormalImage = null;
            this.dskbtn_Close.PressColor = System.Drawing.Color.Empty;
            this.dskbtn_Close.PressedImage = null;
            this.dskbtn_Close.Radius = 10;
            this.dskbtn_Close.ShowButtonBorder = false;
            this.dskbtn_Close.Size = new System.Drawing.Size(28, 28);
            this.dskbtn_Close.TabIndex = 0;
            this.dskbtn_Close.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_Close.TextPadding = 0;
            // 
            // dskbtn_Menu
            // 
            this.dskbtn_Menu.AdaptImage = true;
            this.dskbtn_Menu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dskbtn_Menu.BackgroundImage")));
            this.dskbtn_Menu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dskbtn_Menu.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtn_Menu.ButtonBorderColor = System.Drawing.Color.Gray;
            this.dskbtn_Menu.ButtonBorderWidth = 1;
            this.dskbtn_Menu.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_Menu.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_Menu.HoverImage = null;
            this.dskbtn_Menu.IsPureColor = true;
            this.dskbtn_Menu.Location = new System.Drawing.Point(139, 3);
            this.dskbtn_Menu.Name = "dskbtn_Menu";
            this.dskbtn_Menu.NormalImage = null;
            this.dskbtn_Menu.PressColor = System.Drawing.Color.Empty;
            this.dskbtn_Menu.PressedImage = null;
            this.dskbtn_Menu.Radius = 10;
            this.dskbtn_Menu.ShowButtonBorder = false;
            this.dskbtn_Menu.Size = new System.Drawing.Size(28, 28);
            this.dskbtn_Menu.TabIndex = 2;
            this.dskbtn_Menu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_Menu.TextPadding = 0;
            // 
            // dskbtn_MinFrm
            // 
            this.dskbtn_MinFrm.AdaptImage = true;
            this.dskbtn_MinFrm.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dskbtn_MinFrm.BackgroundImage")));
            this.dskbtn_MinFrm.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dskbtn_MinFrm.BaseColor = System.Drawing.Color.Transparent;
            this.dskbtn_MinFrm.ButtonBorderColor = System.Drawing.Color.Gray;
            this.dskbtn_MinFrm.ButtonBorderWidth = 1;
            this.dskbtn_MinFrm.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_MinFrm.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_MinFrm.HoverImage = null;
            this.dskbtn_MinFrm.IsPureColor = true;
            this.dskbtn_MinFrm.Location = new System.Drawing.Point(173, 3);
            this.dskbtn_MinFrm.Name = "dskbtn_MinFrm";
            this.dskbtn_MinFrm.NormalImage = null;
            this.dskbtn_MinFrm.PressColor = System.Drawing.Color.Empty;
            this.dskbtn_MinFrm.PressedImage = null;
            this.dskbtn_MinFrm.Radius = 10;
            this.dskbtn_MinFrm.ShowButtonBorder = false;
            this.dskbtn_MinFrm.Size = new System.Drawing.Size(32, 28);
            this.dskbtn_MinFrm.TabIndex = 1;
            this.dskbtn_MinFrm.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_MinFrm.TextPadding = 0;
            // 
            // dsklbl_T
            // 
            this.dsklbl_T.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsklbl_T.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dsklbl_T.Location = new System.Drawing.Point(-74, 28);
            this.dsklbl_T.Name = "dsklbl_T";
            this.dsklbl_T.Size = new System.Drawing.Size(144, 28);
            this.dsklbl_T.TabIndex = 1;
            this.dsklbl_T.Text = "开十二智慧课堂";
            // 
            // dsklbl_TeacherAndCourse
            // 
            this.dsklbl_TeacherAndCourse.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsklbl_TeacherAndCourse.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dsklbl_TeacherAndCourse.Location = new System.Drawing.Point(235, 48);
            this.dsklbl_TeacherAndCourse.Name = "dsklbl_TeacherAndCourse";
            this.dsklbl_TeacherAndCourse.Size = new System.Drawing.Size(6, 24);
            this.dsklbl_TeacherAndCourse.TabIndex = 3;
            this.dsklbl_TeacherAndCourse.Text = " ";
            this.dsklbl_TeacherAndCourse.TextAlign = ContentAlignment.MiddleRight;
            // 
            // dskpic_TeacherImage
            // 
            this.dskpic_TeacherImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dskpic_TeacherImage.BackgroundImage")));
            this.dskpic_TeacherImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.dskpic_TeacherImage.Image = null;
            this.dskpic_TeacherImage.Images = null;
            this.dskpic_TeacherImage.Location = new System.Drawing.Point(197, 44);
            this.dskpic_TeacherImage.Name = "dskpic_TeacherImage";
            this.dskpic_TeacherImage.Size = new System.Drawing.Size(38, 32);
            this.dskpic_TeacherImage.TabIndex = 4;
            this.dskpic_TeacherImage.Text = "dSkinPictureBox1";
            // 
            // dskbtn_Goback
            // 
            this.dskbtn_Goback.AdaptImage = true;
            this.dskbtn_Goback.BaseColor = System.Drawing.Color.WhiteSmoke;
            this.dskbtn_Goback.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.dskbtn_Goback.ButtonBorderWidth = 1;
            this.dskbtn_Goback.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtn_Goback.ForeColor = System.Drawing.Color.Gray;
            this.dskbtn_Goback.HoverColor = System.Drawing.Color.Empty;
            this.dskbtn_Goback.HoverImage = null;
            this.dskbtn_Goback.IsPureColor = true;
            this.dskbtn_Goback.Location = new System.Drawing.Point(12, 8);
            this.dskbtn_Goback.Name = "dskbtn_Goback";
            this.dskbtn_Goback.NormalImage = null;
            this.dskbtn_Goback.PressColor = System.Drawing.Color.Empty;
            this.dskbtn_Goback.PressedImage = null;
            this.dskbtn_Goback.Radius = 10;
            this.dskbtn_Goback.ShowButtonBorder = true;
            this.dskbtn_Goback.Size = new System.Drawing.Size(62, 26);
            this.dskbtn_Goback.TabIndex = 0;
            this.dskbtn_Goback.Text = " 返回";
            this.dskbtn_Goback.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_Goback.TextPadding = 0;
            // 
            // dsklbl_Title
            // 
            this.dsklbl_Title.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsklbl_Title.Location = new System.Drawing.Point(-29, 8);
            this.dsklbl_Title.Name = "dsklbl_Title";
            this.dsklbl_Title.Size = new System.Drawing.Size(72, 24);
            this.dsklbl_Title.TabIndex = 1;
            this.dsklbl_Title.Text = "新建练习";
            // 
            // PanelHeader
            // 
            this.PanelHeader.BackColor = System.Drawing.Color.Transparent;
            this.PanelHeader.Controls.Add(this.headerClassNameLabel);
            this.PanelHeader.Controls.Add(this.headerDescriptionPanel);
            this.PanelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelHeader.Location = new System.Drawing.Point(0, 0);
            this.PanelHeader.Margin = new System.Windows.Forms.Padding(2);
            this.PanelHeader.Name = "PanelHeader";
            this.PanelHeader.RightBottom = ((System.Drawing.Image)(resources.GetObject("PanelHeader.RightBottom")));
            this.PanelHeader.Size = new System.Drawing.Size(1354, 160);
            this.PanelHeader.TabIndex = 0;
            // 
            // headerClassNameLabel
            // 
            this.headerClassNameLabel.AutoSize = false;
            this.headerClassNameLabel.BaseStylesheet = null;
            this.headerClassNameLabel.Font = new System.Drawing.Font("微软雅黑", 30F, FontStyle.Bold);
            this.headerClassNameLabel.Location = new System.Drawing.Point(3, 0);
            this.headerClassNameLabel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.headerClassNameLabel.Name = "headerClassNameLabel";
            this.headerClassNameLabel.Size = new System.Drawing.Size(1360, 88);
            this.headerClassNameLabel.TabIndex = 4;
            this.headerClassNameLabel.Text = "班级";
            // 
            // headerDescriptionPanel
            // 
            this.headerDescriptionPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            this.headerDescriptionPanel.Controls.Add(this.headerSubmittedNumberLabel);
            this.headerDescriptionPanel.Controls.Add(this.headerUnsubmittedNumberLabel);
            this.headerDescriptionPanel.Controls.Add(this.headerTimeCountLabel1);
            this.headerDescriptionPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.headerDescriptionPanel.Location = new System.Drawing.Point(0, 96);
            this.headerDescriptionPanel.Margin = new System.Windows.Forms.Padding(2);
            this.headerDescriptionPanel.Name = "headerDescriptionPanel";
            this.headerDescriptionPanel.RightBottom = ((System.Drawing.Image)(resources.GetObject("headerDescriptionPanel.RightBottom")));
            this.headerDescriptionPanel.Size = new System.Drawing.Size(1354, 64);
            this.headerDescriptionPanel.TabIndex = 3;
            // 
            // headerSubmittedNumberLabel
            // 
            this.headerSubmittedNumberLabel.Font = new System.Drawing.Font("宋体", 30F, FontStyle.Bold);
            this.headerSubmittedNumberLabel.ForeColor = System.Drawing.Color.FromArgb(255, 149, 0);
            this.headerSubmittedNumberLabel.Location = new System.Drawing.Point(524, 13);
            this.headerSubmittedNumberLabel.Margin = new System.Windows.Forms.Padding(2);
            this.headerSubmittedNumberLabel.Name = "headerSubmittedNumberLabel";
            this.headerSubmittedNumberLabel.Size = new System.Drawing.Size(220, 51);
            this.headerSubmittedNumberLabel.TabIndex = 1;
            this.headerSubmittedNumberLabel.Text = "已提交人数";
            // 
            // headerUnsubmittedNumberLabel
            // 
            this.headerUnsubmittedNumberLabel.Font = new System.Drawing.Font("宋体", 30F, FontStyle.Bold);
            this.headerUnsubmittedNumberLabel.ForeColor = System.Drawing.Color.FromArgb(255, 149, 0);
            this.headerUnsubmittedNumberLabel.Location = new System.Drawing.Point(860, 13);
            this.headerUnsubmittedNumberLabel.Margin = new System.Windows.Forms.Padding(2);
            this.headerUnsubmittedNumberLabel.Name = "headerUnsubmittedNumberLabel";
            this.headerUnsubmittedNumberLabel.Size = new System.Drawing.Size(220, 51);
            this.headerUnsubmittedNumberLabel.TabIndex = 2;
            this.headerUnsubmittedNumberLabel.Text = "未提交人数";
            // 
            // headerTimeCountLabel1
            // 
            this.headerTimeCountLabel1.Font = new System.Drawing.Font("宋体", 30F, FontStyle.Bold);
            this.headerTimeCountLabel1.ForeColor = System.Drawing.Color.FromArgb(255, 149, 0);
            this.headerTimeCountLabel1.Location = new System.Drawing.Point(202, 13);
            this.headerTimeCountLabel1.Margin = new System.Windows.Forms.Padding(2);
            this.headerTimeCountLabel1.Name = "headerTimeCountLabel1";
            this.headerTimeCountLabel1.Size = new System.Drawing.Size(96, 51);
            this.headerTimeCountLabel1.TabIndex = 0;
            this.headerTimeCountLabel1.Text = "计时";
            // 
            // PanelBody
            // 
            this.PanelBody.BackColor = System.Drawing.SystemColors.Control;
            this.PanelBody.Controls.Add(this.StudentListBox);
            this.PanelBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelBody.Location = new System.Drawing.Point(0, 160);
            this.PanelBody.Margin = new System.Windows.Forms.Padding(2);
            this.PanelBody.Name = "PanelBody";
            this.PanelBody.RightBottom = ((System.Drawing.Image)(resources.GetObject("PanelBody.RightBottom")));
            this.PanelBody.Size = new System.Drawing.Size(1354, 422);
            this.PanelBody.TabIndex = 1;
            // 
            // StudentListBox
            // 
            this.StudentListBox.BackColor = System.Drawing.Color.Transparent;
            this.StudentListBox.BitmapCache = false;
            this.StudentListBox.columnCount = 10;
            this.StudentListBox.ColumnCount = 2;
            this.StudentListBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.StudentListBox.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.StudentListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StudentListBox.LabelFontSize = 20;
            this.StudentListBox.Location = new System.Drawing.Point(0, 0);
            this.StudentListBox.Margin = new System.Windows.Forms.Padding(2);
            this.StudentListBox.Name = "StudentListBox";
            this.StudentListBox.RightBottom = ((System.Drawing.Image)(resources.GetObject("StudentListBox.RightBottom")));
            this.StudentListBox.RowCount = 2;
            this.StudentListBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.StudentListBox.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.StudentListBox.ShowDisconnected = false;
            this.StudentListBox.Size = new System.Drawing.Size(1354, 422);
            this.StudentListBox.TabIndex = 0;
            // 
            // PanelBottom
            // 
            this.PanelBottom.BackColor = System.Drawing.Color.White;
            this.PanelBottom.Controls.Add(this.dBtnList);
            this.PanelBottom.Controls.Add(this.dBtnGatherAnswer);
            this.PanelBottom.Controls.Add(this.dBtnStopAnswer);
            this.PanelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelBottom.Location = new System.Drawing.Point(0, 582);
            this.PanelBottom.Margin = new System.Windows.Forms.Padding(2);
            this.PanelBottom.Name = "PanelBottom";
            this.PanelBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("PanelBottom.RightBottom")));
            this.PanelBottom.Size = new System.Drawing.Size(1354, 80);
            this.PanelBottom.TabIndex = 0;
            // 
            // dBtnList
            // 
            this.dBtnList.AdaptImage = true;
            this.dBtnList.BaseColor = System.Drawing.Color.White;
            this.dBtnList.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(255)))));
            this.dBtnList.ButtonBorderWidth = 1;
            this.dBtnList.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dBtnList.Font = new System.Drawing.Font("微软雅黑", 21F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.dBtnList.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(255)))));
            this.dBtnList.HoverColor = System.Drawing.Color.Empty;
            this.dBtnList.HoverImage = null;
            this.dBtnList.IsPureColor = true;
            this.dBtnList.Location = new System.Drawing.Point(872, 20);
            this.dBtnList.Margin = new System.Windows.Forms.Padding(2);
            this.dBtnList.Name = "dBtnList";
            this.dBtnList.NormalImage = null;
            this.dBtnList.PressColor = System.Drawing.Color.Empty;
            this.dBtnList.PressedImage = null;
            this.dBtnList.Radius = 10;
            this.dBtnList.ShowButtonBorder = true;
            this.dBtnList.Size = new System.Drawing.Size(150, 52);
            this.dBtnList.TabIndex = 2;
            this.dBtnList.Text = "查看题目列表";
            this.dBtnList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dBtnList.TextPadding = 0;
            this.dBtnList.Click += new System.EventHandler(this.dBtnList_Click);
            // 
            // dBtnGatherAnswer
            // 
            this.dBtnGatherAnswer.AdaptImage = true;
            this.dBtnGatherAnswer.BaseColor = System.Drawing.Color.White;
            this.dBtnGatherAnswer.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(255)))));
            this.dBtnGatherAnswer.ButtonBorderWidth = 1;
            this.dBtnGatherAnswer.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dBtnGatherAnswer.Font = new System.Drawing.Font("微软雅黑", 21F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.dBtnGatherAnswer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(255)))));
            this.dBtnGatherAnswer.HoverColor = System.Drawing.Color.Empty;
            this.dBtnGatherAnswer.HoverImage = null;
            this.dBtnGatherAnswer.IsPureColor = true;
            this.dBtnGatherAnswer.Location = new System.Drawing.Point(628, 20);
            this.dBtnGatherAnswer.Margin = new System.Windows.Forms.Padding(2);
            this.dBtnGatherAnswer.Name = "dBtnGatherAnswer";
            this.dBtnGatherAnswer.NormalImage = null;
            this.dBtnGatherAnswer.PressColor = System.Drawing.Color.Empty;
            this.dBtnGatherAnswer.PressedImage = null;
            this.dBtnGatherAnswer.Radius = 10;
            this.dBtnGatherAnswer.ShowButtonBorder = true;
            this.dBtnGatherAnswer.Size = new System.Drawing.Size(151, 52);
            this.dBtnGatherAnswer.TabIndex = 1;
            this.dBtnGatherAnswer.Text = "收取答案";
            this.dBtnGatherAnswer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dBtnGatherAnswer.TextPadding = 0;
            this.dBtnGatherAnswer.Click += new System.EventHandler(this.dBtnGatherAnswer_Click);
            // 
            // dBtnStopAnswer
            // 
            this.dBtnStopAnswer.AdaptImage = true;
            this.dBtnStopAnswer.BaseColor = System.Drawing.Color.Red;
            this.dBtnStopAnswer.ButtonBorderColor = System.Drawing.Color.Gray;
            this.dBtnStopAnswer.ButtonBorderWidth = 0;
            this.dBtnStopAnswer.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dBtnStopAnswer.Font = new System.Drawing.Font("微软雅黑", 21F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.dBtnStopAnswer.ForeColor = System.Drawing.Color.White;
            this.dBtnStopAnswer.HoverColor = System.Drawing.Color.Empty;
            this.dBtnStopAnswer.HoverImage = null;
            this.dBtnStopAnswer.IsPureColor = true;
            this.dBtnStopAnswer.Location = new System.Drawing.Point(344, 20);
            this.dBtnStopAnswer.Margin = new System.Windows.Forms.Padding(0);
            this.dBtnStopAnswer.Name = "dBtnStopAnswer";
            this.dBtnStopAnswer.NormalImage = null;
            this.dBtnStopAnswer.PressColor = System.Drawing.Color.Empty;
            this.dBtnStopAnswer.PressedImage = null;
            this.dBtnStopAnswer.Radius = 10;
            this.dBtnStopAnswer.ShowButtonBorder = true;
            this.dBtnStopAnswer.Size = new System.Drawing.Size(151, 52);
            this.dBtnStopAnswer.TabIndex = 0;
            this.dBtnStopAnswer.Text = "停止答题";
            this.dBtnStopAnswer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dBtnStopAnswer.TextPadding = 0;
            this.dBtnStopAnswer.Click += new System.EventHandler(this.dBtnStopAnswer_Click);
            // 
            // FrmStudentListAnswer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(1364, 776);
            this.EnabledDWM = true;
            this.HaloColor = System.Drawing.SystemColors.Window;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmStudentListAnswer";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmStudentListAnswer_FormClosing);
            this.dskpnl_Control.ResumeLayout(false);
            this.PanelHeader.ResumeLayout(false);
            this.headerDescriptionPanel.ResumeLayout(false);
            this.headerDescriptionPanel.PerformLayout();
            this.PanelBody.ResumeLayout(false);
            this.PanelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Timer timer;
        private DSkinPanel PanelHeader;
        private DSkinLabel headerSubmittedNumberLabel;
        private DSkinLabel headerTimeCountLabel1;
        private DSkinPanel PanelBody;
        private StudentListBox StudentListBox;
        private DSkinPanel PanelBottom;
        private DSkinButton dBtnList;
        private DSkinButton dBtnGatherAnswer;
        private DSkinButton dBtnStopAnswer;
        private DSkinPanel headerDescriptionPanel;
        private DSkinLabel headerUnsubmittedNumberLabel;
        private DSkinHtmlLabel headerClassNameLabel;
        private DSkinButton dskbtn_Close;
        private DSkinButton dskbtn_Menu;
        private DSkinButton dskbtn_MinFrm;
        private DSkinLabel dsklbl_T;
        private DSkinLabel dsklbl_TeacherAndCourse;
        private DSkinPictureBox dskpic_TeacherImage;
        private DSkinButton dskbtn_Goback;
        private DSkinLabel dsklbl_Title;
    }
}
