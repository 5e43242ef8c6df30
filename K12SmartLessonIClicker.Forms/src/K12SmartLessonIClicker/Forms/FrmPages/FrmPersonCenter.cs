/*
 * Hosts a personal-centre window whose left column of four tab buttons swaps a matching user
 * control into the right-hand content panel, plus an exit-account button. On Load it fetches the
 * school list and the teacher class list once and opens the base-information tab; the course and
 * grade tabs are built from that shared class list, which is fetched again after a school change.
 * School changes and account exit are broadcast through the shared message hub instead of being
 * handled here. SetBtnStyle keeps exactly one tab highlighted, tracked by _currentBtn.
 */
using DSkin.Controls;
using DSkin.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.AppService.ClassHome.Dto;
using K12SmartLessonIClicker.AppService.ClassRecord.Dto;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Forms.UserControls;
using K12SmartLessonIClicker.Strings;

namespace K12SmartLessonIClicker.Forms.FrmPages
{
    public class FrmPersonCenter : DSkinForm
    {
        private List<CloudSchoolDto> _currentSchools = new List<CloudSchoolDto>();
        private readonly IClassHomeService _classHomeService;
        private readonly IClassRecordService _classRecordService;
        private readonly ISchoolService _schoolService;
        private List<TeacherClassDto> _teacherClassList = new List<TeacherClassDto>();
        /// <summary>
        /// Shared hub instance; every Publish below reaches subscribers outside this form.
        /// </summary>
        private Easy.MessageHub.MessageHub hub = Easy.MessageHub.MessageHub.Instance;

        private IContainer components = null;
        private DSkinPanel dSkinPanel1;
        private DSkinLabel dsklbl_Finish;
        private DSkinLabel dSkinLabel2;
        private DSkinPanel dskpnl_Center;
        private DSkinPanel dSkinPanel2;
        private DSkinPanel dskpnlContent;
        private DSkinButton dskbtn_BaseInformation;
        private DSkinButton dskbtn_ChangeGrade;
        private DSkinButton dskbtn_ChangeCourse;
        private DSkinButton dskbtn_ChangeSchool;
        private DSkinButton dskbtn_ExitAccount;

        /// <summary>
        /// InitializeComponent runs before the services are stored, but nothing reads them until
        /// the Load event.
        /// </summary>
        public FrmPersonCenter(IClassHomeService classHomeService, ISchoolService schoolService, IClassRecordService classRecordService)
        {
            InitializeComponent();
            _classHomeService = classHomeService;
            _schoolService = schoolService;
            _classRecordService = classRecordService;
        }

        /// <summary>
        /// Both lists are read once here; the base-information tab is then opened by calling its
        /// click handler directly with null arguments.
        /// </summary>
        private void FrmPersonCenter_Load(object sender, EventArgs e)
        {
            _currentSchools = _schoolService.GetCurrentShools();
            _teacherClassList = _classHomeService.GetClassListByFkId();
            dskbtn_BaseInformation_Click(null, null);
        }

        /// <summary>
        /// Each tab handler follows the same steps: restyle the buttons, empty the content panel,
        /// and add a new control at the panel's top-left.
        /// </summary>
        private void dskbtn_BaseInformation_Click(object sender, EventArgs e)
        {
            SetBtnStyle("BaseInformation");
            dskpnlContent.Controls.Clear();
            var ctrl = new CtrlPersonInform();
            ctrl.Location = new Point(0, 0);
            dskpnlContent.Controls.Add(ctrl);
            dskpnlContent.Invalidate();
        }

        private void dskbtn_ChangeSchool_Click(object sender, EventArgs e)
        {
            SetBtnStyle("ChangeSchool");
            dskpnlContent.Controls.Clear();
            // The school list passed in is the one fetched at Load; it is not fetched again after
            // a school change.
            var ctrl = new CtrlPersonSchool(_currentSchools);
            ctrl.Location = new Point(0, 0);
            ctrl.OnChangeSchoolClick += CtrlPersonSchool_OnChangeSchoolClick;
            dskpnlContent.Controls.Add(ctrl);
            dskpnlContent.Invalidate();
        }

        /// <summary>
        /// Called by the school control with the chosen school name.
        /// </summary>
        private async void CtrlPersonSchool_OnChangeSchoolClick(string schoolName)
        {
            var cloudSchools = _schoolService.SelectSchoolByName(schoolName);
            // IdentityLogin runs only when the lookup returns a non-zero value; the change event
            // is published either way.
            if (cloudSchools != 0)
            {
                await _schoolService.IdentityLogin();
            }
            hub.Publish(new ChangeClassEventData()
            {
                PersonChangeType = PersonChangeTypes.School,
                SchoolName = schoolName
            });
            // The class list is refreshed after the event so the next course or grade tab is built
            // for the new school; a course or grade control already on screen keeps the list it
            // was given.
            _teacherClassList = _classHomeService.GetClassListByFkId();
        }

        private void dskbtn_ChangeCourse_Click(object sender, EventArgs e)
        {
            SetBtnStyle("ChangeCourse");
            dskpnlContent.Controls.Clear();
            var ctrl = new CtrlPersonCourse(_teacherClassList);
            ctrl.Location = new Point(0, 0);
            dskpnlContent.Controls.Add(ctrl);
            dskpnlContent.Invalidate();
        }

        private void dskbtn_ChangeGrade_Click(object sender, EventArgs e)
        {
            SetBtnStyle("ChangeGrade");
            dskpnlContent.Controls.Clear();
            var ctrl = new CtrlPersonGrade(_teacherClassList);
            ctrl.Location = new Point(0, 0);
            dskpnlContent.Controls.Add(ctrl);
            dskpnlContent.Invalidate();
        }
        /// <summary>
        /// Starts empty, so the first SetBtnStyle call always restyles.
        /// </summary>
        private string _currentBtn = string.Empty;

        /// <summary>
        /// Resets the four tab buttons to white with #333333 text and no left border, then
        /// highlights the one named. For example, going from "ChangeSchool" to "ChangeCourse"
        /// clears the school button and gives the course button a #F9F9F9 background, blue text and
        /// a 4-pixel blue left border. An unrecognised name leaves every tab unhighlighted but is
        /// still stored. The exit button is never touched.
        /// </summary>
        private void SetBtnStyle(string btnName)
        {
            if (btnName == _currentBtn) return;
            dskbtn_BaseInformation.BaseColor = Color.White;
            dskbtn_BaseInformation.ForeColor = ColorTranslator.FromHtml("#333333");
            dskbtn_BaseInformation.Borders.LeftWidth = 0;

            dskbtn_ChangeCourse.BaseColor = Color.White;
            dskbtn_ChangeCourse.ForeColor = ColorTranslator.FromHtml("#333333");
            dskbtn_ChangeCourse.Borders.LeftWidth = 0;

            dskbtn_ChangeGrade.BaseColor = Color.White;
            dskbtn_ChangeGrade.ForeColor = ColorTranslator.FromHtml("#333333");
            dskbtn_ChangeGrade.Borders.LeftWidth = 0;

            dskbtn_ChangeSchool.BaseColor = Color.White;
            dskbtn_ChangeSchool.ForeColor = ColorTranslator.FromHtml("#333333");
            dskbtn_ChangeSchool.Borders.LeftWidth = 0;
            // After the early return above this test is always true, so the highlight block always
            // runs.
            if (_currentBtn == string.Empty || _currentBtn != btnName)
            {
                if (btnName == "BaseInformation")
                {
                    dskbtn_BaseInformation.BaseColor = ColorTranslator.FromHtml("#F9F9F9");
                    dskbtn_BaseInformation.ForeColor = ColorTranslator.FromHtml("#007AFF");
                    dskbtn_BaseInformation.Borders.LeftColor = Color.FromArgb(0, 122, 255);
                    dskbtn_BaseInformation.Borders.LeftWidth = 4;
                }
                if (btnName == "ChangeCourse")
                {
                    dskbtn_ChangeCourse.BaseColor = ColorTranslator.FromHtml("#F9F9F9");
                    dskbtn_ChangeCourse.ForeColor = ColorTranslator.FromHtml("#007AFF");
                    dskbtn_ChangeCourse.Borders.LeftColor = Color.FromArgb(0, 122, 255);
                    dskbtn_ChangeCourse.Borders.LeftWidth = 4;
                }
                if (btnName == "ChangeGrade")
                {
                    dskbtn_ChangeGrade.BaseColor = ColorTranslator.FromHtml("#F9F9F9");
                    dskbtn_ChangeGrade.ForeColor = ColorTranslator.FromHtml("#007AFF");
                    dskbtn_ChangeGrade.Borders.LeftColor = Color.FromArgb(0, 122, 255);
                    dskbtn_ChangeGrade.Borders.LeftWidth = 4;
                }
                if (btnName == "ChangeSchool")
                {
                    dskbtn_ChangeSchool.BaseColor = ColorTranslator.FromHtml("#F9F9F9");
                    dskbtn_ChangeSchool.ForeColor = ColorTranslator.FromHtml("#007AFF");
                    dskbtn_ChangeSchool.Borders.LeftColor = Color.FromArgb(0, 122, 255);
                    dskbtn_ChangeSchool.Borders.LeftWidth = 4;
                }
            }
            _currentBtn = btnName;
        }

        /// <summary>
        /// Asks for confirmation, may upload pending class records, then closes the form and tells
        /// the rest of the program to show the login window.
        /// </summary>
        private async void dskbtn_ExitAccount_Click(object sender, EventArgs e)
        {
            Form frmDailog = new FrmDialogs("是否退出当前账号？", "", MsgType.MsgAlert);
            frmDailog.ShowDialog();
            // Cancel on the confirmation dialog leaves the account signed in and does nothing
            // else.
            if (frmDailog.DialogResult == DialogResult.Cancel)
            {
                return;
            }
            var isError = false;
            // Only records for the current classroom are fetched.
            var recordList = _classRecordService.GetUnUploadClassRecordList((int)ForeignKeyIdCache.CurrentClassRoomId);
            if (recordList.Count() > 0)
            {
                var recorddialog = new FrmDialogs("正在上传统计分析", "请稍后", MsgType.MsgLoad);
                recorddialog.TopMost = true;
                recorddialog.ShowDialog();
                // Uploads run only when the loading dialog closes with Cancel; any other result
                // skips them and the exit carries on.
                if (recorddialog.DialogResult == DialogResult.Cancel)
                {
                    foreach (var record in recordList)
                    {
                        // A non-empty string from UploadClassWork counts as a failure; the loop
                        // keeps going so every record is attempted.
                        if (!string.IsNullOrEmpty(await _classRecordService.UploadClassWork(record.ClassRecordId)))
                        {
                            isError = true;
                        }
                        // Pauses the calling thread for 100 ms between uploads.
                        Thread.Sleep(100);
                    }
                    if (isError)
                    {
                        Form frmDailog1 = new FrmDialogs("统计分析", "统计分析上传失败，请查看日志", MsgType.MsgError);
                        frmDailog1.TopMost = true;
                        frmDailog1.ShowDialog();
                    }
                }
            }
            // Closing first does not stop the method, so both events below are still published
            // after the window goes away.
            this.Close();
            hub.Publish(new ChangeClassEventData()
            {
                PersonChangeType = PersonChangeTypes.Exit
            });
            hub.Publish(new FrmManagerEventDatas()
            {
                FrmChangeType = FrmChangeTypes.FrmOpen,
                FrmType = FrmTypes.FrmLogin
            });
        }

        /// <summary>
        /// Closes without publishing any event.
        /// </summary>
        private void dsklbl_Finish_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Disposes the designer component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 30-pixel header docked at the top, with the title and a clickable close
        /// label. Below it sits a 300-pixel left column with the four tab buttons stacked every 60
        /// pixels and the exit button at y 334. A 506×415 content panel at x 306 receives the tab
        /// controls. The Load handler is wired near the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmPersonCenter));
            this.dSkinPanel1 = new DSkinPanel();
            this.dSkinLabel2 = new DSkinLabel();
            this.dsklbl_Finish = new DSkinLabel();
            this.dskpnl_Center = new DSkinPanel();
            this.dskpnlContent = new DSkinPanel();
            this.dSkinPanel2 = new DSkinPanel();
            this.dskbtn_ExitAccount = new DSkinButton();
            this.dskbtn_ChangeGrade = new DSkinButton();
            this.dskbtn_ChangeCourse = new DSkinButton();
            this.dskbtn_ChangeSchool = new DSkinButton();
            this.dskbtn_BaseInformation = new DSkinButton();
            this.dSkinPanel1.SuspendLayout();
            this.dskpnl_Center.SuspendLayout();
            this.dSkinPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dSkinPanel1
            // 
            this.dSkinPanel1.BackColor = Color.FromArgb(249, 249, 249);
            this.dSkinPanel1.Borders.BottomColor = Color.FromArgb(229, 229, 229);
            this.dSkinPanel1.Controls.Add(this.dSkinLabel2);
            this.dSkinPanel1.Controls.Add(this.dsklbl_Finish);
            this.dSkinPanel1.Dock = DockStyle.Top;
            this.dSkinPanel1.Location = new Point(4, 8);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.RightBottom = ((Image)(resources.GetObject("dSkinPanel1.RightBottom")));
            this.dSkinPanel1.Size = new Size(812, 30);
            this.dSkinPanel1.TabIndex = 0;
            this.dSkinPanel1.Text = "dSkinPanel1";
            // 
            // dSkinLabel2
            // 
            this.dSkinLabel2.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dSkinLabel2.ForeColor = Color.FromArgb(74, 74, 74);
            this.dSkinLabel2.Location = new Point(387, 0);
            this.dSkinLabel2.Name = "dSkinLabel2";
            this.dSkinLabel2.Size = new Size(72, 24);
            this.dSkinLabel2.TabIndex = 2;
            this.dSkinLabel2.Text = "个人信息";
            // 
            // dsklbl_Finish
            // 
            this.dsklbl_Finish.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dsklbl_Finish.ForeColor = Color.FromArgb(74, 74, 74);
            this.dsklbl_Finish.Location = new Point(765, 0);
            this.dsklbl_Finish.Name = "dsklbl_Finish";
            this.dsklbl_Finish.Size = new Size(39, 24);
            this.dsklbl_Finish.TabIndex = 0;
            this.dsklbl_Finish.Text = "完成";
            this.dsklbl_Finish.Click += new EventHandler(this.dsklbl_Finish_Click);
            // 
            // dskpnl_Center
            // 
            this.dskpnl_Center.BackColor = Color.Transparent;
            this.dskpnl_Center.Controls.Add(this.dskpnlContent);
            this.dskpnl_Center.Controls.Add(this.dSkinPanel2);
            this.dskpnl_Center.Dock = DockStyle.Fill;
            this.dskpnl_Center.Location = new Point(4, 38);
            this.dskpnl_Center.Name = "dskpnl_Center";
            this.dskpnl_Center.RightBottom = ((Image)(resources.GetObject("dskpnl_Center.RightBottom")));
            this.dskpnl_Center.Size = new Size(812, 418);
            this.dskpnl_Center.TabIndex = 1;
            this.dskpnl_Center.Text = "dSkinPanel2";
            // 
            // dskpnlContent
            // 
            this.dskpnlContent.BackColor = Color.Transparent;
            this.dskpnlContent.Location = new Point(306, 3);
            this.dskpnlContent.Name = "dskpnlContent";
            this.dskpnlContent.RightBottom = ((Image)(resources.GetObject("dskpnlContent.RightBottom")));
            this.dskpnlContent.Size = new Size(506, 415);
            this.dskpnlContent.TabIndex = 1;
            this.dskpnlContent.Text = "dSkinPanel3";
            // 
            // dSkinPanel2
            // 
            this.dSkinPanel2.BackColor = Color.White;
            this.dSkinPanel2.Controls.Add(this.dskbtn_ExitAccount);
            this.dSkinPanel2.Controls.Add(this.dskbtn_ChangeGrade);
            this.dSkinPanel2.Controls.Add(this.dskbtn_ChangeCourse);
            this.dSkinPanel2.Controls.Add(this.dskbtn_ChangeSchool);
            this.dSkinPanel2.Controls.Add(this.dskbtn_BaseInformation);
            this.dSkinPanel2.Dock = DockStyle.Left;
            this.dSkinPanel2.Location = new Point(0, 0);
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.RightBottom = ((Image)(resources.GetObject("dSkinPanel2.RightBottom")));
            this.dSkinPanel2.Size = new Size(300, 418);
            this.dSkinPanel2.TabIndex = 0;
            this.dSkinPanel2.Text = "dSkinPanel2";
            // 
            // dskbtn_ExitAccount
            // 
            this.dskbtn_ExitAccount.AdaptImage = true;
            this.dskbtn_ExitAccount.BaseColor = Color.Transparent;
            this.dskbtn_ExitAccount.ButtonBorderColor = Color.FromArgb(229, 229, 229);
            this.dskbtn_ExitAccount.ButtonBorderWidth = 1;
            this.dskbtn_ExitAccount.DialogResult = DialogResult.None;
            this.dskbtn_ExitAccount.Font = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dskbtn_ExitAccount.ForeColor = Color.FromArgb(255, 59, 48);
            this.dskbtn_ExitAccount.HoverColor = Color.Empty;
            this.dskbtn_ExitAccount.HoverImage = null;
            this.dskbtn_ExitAccount.IsPureColor = true;
            this.dskbtn_ExitAccount.Location = new Point(22, 334);
            this.dskbtn_ExitAccount.Name = "dskbtn_ExitAccount";
            this.dskbtn_ExitAccount.NormalImage = null;
            this.dskbtn_ExitAccount.PressColor = Color.Empty;
            this.dskbtn_ExitAccount.PressedImage = null;
            this.dskbtn_ExitAccount.Radius = 4;
            this.dskbtn_ExitAccount.ShowButtonBorder = true;
            this.dskbtn_ExitAccount.Size = new Size(260, 50);
            this.dskbtn_ExitAccount.TabIndex = 4;
            this.dskbtn_ExitAccount.Text = "退出账号";
            this.dskbtn_ExitAccount.TextAlign = ContentAlignment.MiddleCenter;
            this.dskbtn_ExitAccount.TextPadding = 0;
            this.dskbtn_ExitAccount.Click += new EventHandler(this.dskbtn_ExitAccount_Click);
            // 
            // dskbtn_ChangeGrade
            // 
            this.dskbtn_ChangeGrade.AdaptImage = true;
            this.dskbtn_ChangeGrade.BaseColor = Color.White;
            this.dskbtn_ChangeGrade.Borders.BottomColor = Color.FromArgb(249, 249, 249);
            this.dskbtn_ChangeGrade.ButtonBorderColor = Color.FromArgb(249, 249, 249);
            this.dskbtn_ChangeGrade.ButtonBorderWidth = 1;
            this.dskbtn_ChangeGrade.DialogResult = DialogResult.None;
            this.dskbtn_ChangeGrade.Font = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dskbtn_ChangeGrade.ForeColor = Color.FromArgb(51, 51, 51);
            this.dskbtn_ChangeGrade.HoverColor = Color.Empty;
            this.dskbtn_ChangeGrade.HoverImage = null;
            this.dskbtn_ChangeGrade.IsPureColor = true;
            this.dskbtn_ChangeGrade.Location = new Point(0, 180);
            this.dskbtn_ChangeGrade.Name = "dskbtn_ChangeGrade";
            this.dskbtn_ChangeGrade.NormalImage = null;
            this.dskbtn_ChangeGrade.PressColor = Color.Empty;
            this.dskbtn_ChangeGrade.PressedImage = null;
            this.dskbtn_ChangeGrade.Radius = 10;
            this.dskbtn_ChangeGrade.ShowButtonBorder = true;
            this.dskbtn_ChangeGrade.Size = new Size(300, 60);
            this.dskbtn_ChangeGrade.TabIndex = 3;
            this.dskbtn_ChangeGrade.Text = "切换年级";
            this.dskbtn_ChangeGrade.TextAlign = ContentAlignment.MiddleCenter;
            this.dskbtn_ChangeGrade.TextPadding = 0;
            this.dskbtn_ChangeGrade.Click += new EventHandler(this.dskbtn_ChangeGrade_Click);
            // 
            // dskbtn_ChangeCourse
            // 
            this.dskbtn_ChangeCourse.AdaptImage = true;
            this.dskbtn_ChangeCourse.BaseColor = Color.White;
            this.dskbtn_ChangeCourse.Borders.BottomColor = Color.FromArgb(249, 249, 249);
            this.dskbtn_ChangeCourse.ButtonBorderColor = Color.FromArgb(249, 249, 249);
            this.dskbtn_ChangeCourse.ButtonBorderWidth = 1;
            this.dskbtn_ChangeCourse.DialogResult = DialogResult.None;
            this.dskbtn_ChangeCourse.Font = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dskbtn_ChangeCourse.ForeColor = Color.FromArgb(51, 51, 51);
            this.dskbtn_ChangeCourse.HoverColor = Color.Empty;
            this.dskbtn_ChangeCourse.HoverImage = null;
            this.dskbtn_ChangeCourse.IsPureColor = true;
            this.dskbtn_ChangeCourse.Location = new Point(0, 120);
            this.dskbtn_ChangeCourse.Name = "dskbtn_ChangeCourse";
            this.dskbtn_ChangeCourse.NormalImage = null;
            this.dskbtn_ChangeCourse.PressColor = Color.Empty;
            this.dskbtn_ChangeCourse.PressedImage = null;
            this.dskbtn_ChangeCourse.Radius = 10;
            this.dskbtn_ChangeCourse.ShowButtonBorder = true;
            this.dskbtn_ChangeCourse.Size = new Size(300, 60);
            this.dskbtn_ChangeCourse.TabIndex = 2;
            this.dskbtn_ChangeCourse.Text = "切换学科";
            this.dskbtn_ChangeCourse.TextAlign = ContentAlignment.MiddleCenter;
            this.dskbtn_ChangeCourse.TextPadding = 0;
            this.dskbtn_ChangeCourse.Click += new EventHandler(this.dskbtn_ChangeCourse_Click);
            // 
            // dskbtn_ChangeSchool
            // 
            this.dskbtn_ChangeSchool.AdaptImage = true;
            this.dskbtn_ChangeSchool.BaseColor = Color.White;
            this.dskbtn_ChangeSchool.Borders.BottomColor = Color.FromArgb(249, 249, 249);
            this.dskbtn_ChangeSchool.ButtonBorderColor = Color.FromArgb(249, 249, 249);
            this.dskbtn_ChangeSchool.ButtonBorderWidth = 1;
            this.dskbtn_ChangeSchool.DialogResult = DialogResult.None;
            this.dskbtn_ChangeSchool.Font = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dskbtn_ChangeSchool.ForeColor = Color.FromArgb(51, 51, 51);
            this.dskbtn_ChangeSchool.HoverColor = Color.Empty;
            this.dskbtn_ChangeSchool.HoverImage = null;
            this.dskbtn_ChangeSchool.IsPureColor = true;
            this.dskbtn_ChangeSchool.Location = new Point(0, 60);
            this.dskbtn_ChangeSchool.Name = "dskbtn_ChangeSchool";
            this.dskbtn_ChangeSchool.NormalImage = null;
            this.dskbtn_ChangeSchool.PressColor = Color.Empty;
            this.dskbtn_ChangeSchool.PressedImage = null;
            this.dskbtn_ChangeSchool.Radius = 10;
            this.dskbtn_ChangeSchool.ShowButtonBorder = true;
            this.dskbtn_ChangeSchool.Size = new Size(300, 60);
            this.dskbtn_ChangeSchool.TabIndex = 1;
            this.dskbtn_ChangeSchool.Text = "切换学校";
            this.dskbtn_ChangeSchool.TextAlign = ContentAlignment.MiddleCenter;
            this.dskbtn_ChangeSchool.TextPadding = 0;
            this.dskbtn_ChangeSchool.Click += new EventHandler(this.dskbtn_ChangeSchool_Click);
            // 
            // dskbtn_BaseInformation
            // 
            this.dskbtn_BaseInformation.AdaptImage = true;
            this.dskbtn_BaseInformation.BaseColor = Color.White;
            this.dskbtn_BaseInformation.Borders.BottomColor = Color.FromArgb(249, 249, 249);
            this.dskbtn_BaseInformation.ButtonBorderColor = Color.FromArgb(249, 249, 249);
            this.dskbtn_BaseInformation.ButtonBorderWidth = 1;
            this.dskbtn_BaseInformation.DialogResult = DialogResult.None;
            this.dskbtn_BaseInformation.Font = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dskbtn_BaseInformation.ForeColor = Color.FromArgb(51, 51, 51);
            this.dskbtn_BaseInformation.HoverColor = Color.Empty;
            this.dskbtn_BaseInformation.HoverImage = null;
            this.dskbtn_BaseInformation.IsPureColor = true;
            this.dskbtn_BaseInformation.Location = new Point(0, 0);
            this.dskbtn_BaseInformation.Name = "dskbtn_BaseInformation";
            this.dskbtn_BaseInformation.NormalImage = null;
            this.dskbtn_BaseInformation.PressColor = Color.Empty;
            this.dskbtn_BaseInformation.PressedImage = null;
            this.dskbtn_BaseInformation.Radius = 10;
            this.dskbtn_BaseInformation.ShowButtonBorder = true;
            this.dskbtn_BaseInformation.Size = new Size(300, 60);
            this.dskbtn_BaseInformation.TabIndex = 0;
            this.dskbtn_BaseInformation.Text = "基本信息";
            this.dskbtn_BaseInformation.TextAlign = ContentAlignment.MiddleCenter;
            this.dskbtn_BaseInformation.TextPadding = 0;
            this.dskbtn_BaseInformation.Click += new EventHandler(this.dskbtn_BaseInformation_Click);
            // 
            // FrmPersonCenter
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(249, 249, 249);
            this.CaptionHeight = 4;
            this.ClientSize = new Size(820, 460);
            this.Controls.Add(this.dskpnl_Center);
            this.Controls.Add(this.dSkinPanel1);
            this.Name = "FrmPersonCenter";
            this.ShadowColor = Color.Gray;
            this.ShadowWidth = 14;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.Text = "";
            this.Load += new EventHandler(this.FrmPersonCenter_Load);
            this.dSkinPanel1.ResumeLayout(false);
            this.dSkinPanel1.PerformLayout();
            this.dskpnl_Center.ResumeLayout(false);
            this.dSkinPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
