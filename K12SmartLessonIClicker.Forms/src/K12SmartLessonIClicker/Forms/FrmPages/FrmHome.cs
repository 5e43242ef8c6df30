using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DSkin.Controls;
using Easy.MessageHub;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.AppService.ClassHome.Dto;
using K12SmartLessonIClicker.Forms.Manager;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Strings;

namespace K12SmartLessonIClicker.Forms.FrmPages
{
    /// <summary>
    /// 课堂首页: shows the current school, class and course, opens the three branches and follows
    /// the personal centre's and the menu's changes. ManagerFrmPages closes it when a branch opens
    /// and builds a new one when the branch closes.
    /// </summary>
    public class FrmHome : FrmBase
    {
        private IContainer components;

        private DSkinLabel dsklbl_Classes;

        private DSkinPanel dskpnl_Entries;

        private DSkinButton dskbtn_NewExercise;

        private DSkinButton dskbtn_SendQuestion;

        private DSkinButton dskbtn_ClassRecord;

        private readonly IClassHomeService _classHomeService;

        private readonly MessageHub hub = MessageHub.Instance;

        private Guid EventToken;

        /// <summary>
        /// True on the first home page after a school is chosen: only then is the licence checked.
        /// </summary>
        private bool _isNewLogin;

        public FrmHome(IClassHomeService classHomeService)
        {
            this.InitializeComponent();
            this._classHomeService = classHomeService;
        }

        protected override void OnLoad(EventArgs e)
        {
            Width = Screen.PrimaryScreen.WorkingArea.Width;
            Height = Screen.PrimaryScreen.WorkingArea.Height;
            base.OnLoad(e);
            this.BaseTitle = UserDataCache.SchoolName;
            this.BaseGobackInfo = "";
            this.IsShowTitleLogo = false;
        }

        private async void FrmHome_Load(object sender, EventArgs e)
        {
            // Removed on closing: the hub outlives this page.
            EventToken = hub.Subscribe<ChangeClassEventData>(ChangeClassEventHandle);
            dsklbl_Classes.Location = new Point((Width - dsklbl_Classes.Width) / 2, 60);
            dskpnl_Entries.Location = new Point((Width - dskpnl_Entries.Width) / 2, (dskpnl_Control.Height - dskpnl_Entries.Height) / 2);
            // IsLogin is set by the first class choice of a login and cleared on logout.
            _isNewLogin = !ClassLoginDataCache.IsLogin;
            try
            {
                await LoadClasses();
            }
            catch (Exception ex)
            {
                K12Logger.Instance().WriteErrorLog(GetType(), ex);
            }
        }

        private void FrmHome_Shown(object sender, EventArgs e)
        {
            if (_isNewLogin)
            {
                CheckActivate();
            }
        }

        /// <summary>
        /// Refreshes the teacher's classes and courses from the cloud when online, then keeps the
        /// current class if it is one of them, else takes the one chosen last.
        /// </summary>
        private async Task LoadClasses()
        {
            if (!ClassLoginDataCache.IsOfflineLogin)
            {
                await _classHomeService.RequestCloudTeacherInformation();
            }
            var classes = _classHomeService.GetClassListByFkId();
            var current = classes.FirstOrDefault(p => p.Id == ForeignKeyIdCache.CurrentClassRoomId)
                ?? classes.OrderByDescending(p => p.SelectedTime).FirstOrDefault();
            if (current != null)
            {
                _classHomeService.UpdateSelectTime(current);
            }
            ShowClassInfo(classes);
        }

        /// <summary>
        /// 头部显示学校、班级、学科; the list shows the classes of the current grade and course.
        /// </summary>
        private void ShowClassInfo(List<TeacherClassDto> classes)
        {
            this.BaseTitle = UserDataCache.SchoolName;
            this.BaseTeacherInfo = UserDataCache.TeacherName + " " + ClassLoginDataCache.GradeName + ClassLoginDataCache.ClassName + " " + ClassLoginDataCache.CoureseName;
            this.IsUpdataHeaderImage = true;
            dsklbl_Classes.Text = "任课班级：" + string.Join("  ",
                from o in classes
                where o.GradeId == ClassLoginDataCache.GradeId && o.CourseId == ClassLoginDataCache.CourseId
                select o.ClassName);
            dsklbl_Classes.Location = new Point((Width - dsklbl_Classes.Width) / 2, 60);
        }

        /// <summary>
        /// 激活提醒: a licence problem brings the reminder unless the teacher turned it off; a valid
        /// licence only tells of a coming expiry.
        /// </summary>
        private void CheckActivate()
        {
            if (!string.IsNullOrEmpty(ActivateManager.Instance.Verify()))
            {
                if (CustomerSettingManager.GetActivateNotify())
                {
                    new FrmActivateNotification().ShowDialog();
                }
            }
            else
            {
                ActivateManager.Instance.NofifyExpiredTime();
            }
        }

        /// <summary>
        /// 切换学校、学科、年级，退出登录
        /// </summary>
        private async void ChangeClassEventHandle(ChangeClassEventData data)
        {
            try
            {
                switch (data.PersonChangeType)
                {
                    case PersonChangeTypes.School:
                        // The personal centre has already selected the school and its token.
                        await LoadClasses();
                        CheckActivate();
                        break;
                    case PersonChangeTypes.Course:
                    case PersonChangeTypes.Grade:
                        if (data.TeacherClassData != null)
                        {
                            _classHomeService.UpdateSelectTime(data.TeacherClassData);
                        }
                        ShowClassInfo(_classHomeService.GetClassListByFkId());
                        break;
                    case PersonChangeTypes.Exit:
                        // The next login decides afresh whether it is online.
                        ClassLoginDataCache.IsLogin = false;
                        ClassLoginDataCache.IsOfflineLogin = false;
                        Close();
                        break;
                }
            }
            catch (Exception ex)
            {
                K12Logger.Instance().WriteErrorLog(GetType(), ex);
            }
        }

        private void dskbtn_NewExercise_Click(object sender, EventArgs e)
        {
            hub.Publish(new FrmManagerEventDatas { FrmChangeType = FrmChangeTypes.FrmOpen, FrmType = FrmTypes.FrmDownLoadResources });
        }

        private void dskbtn_SendQuestion_Click(object sender, EventArgs e)
        {
            hub.Publish(new FrmManagerEventDatas { FrmChangeType = FrmChangeTypes.FrmOpen, FrmType = FrmTypes.FrmChooseClass });
        }

        private void dskbtn_ClassRecord_Click(object sender, EventArgs e)
        {
            hub.Publish(new FrmManagerEventDatas { FrmChangeType = FrmChangeTypes.FrmOpen, FrmType = FrmTypes.FrmClassRecord });
        }

        private void FrmHome_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (hub.IsSubscribed(EventToken)) hub.Unsubscribe(EventToken);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dsklbl_Classes = new DSkin.Controls.DSkinLabel();
            this.dskpnl_Entries = new DSkin.Controls.DSkinPanel();
            this.dskbtn_NewExercise = new DSkin.Controls.DSkinButton();
            this.dskbtn_SendQuestion = new DSkin.Controls.DSkinButton();
            this.dskbtn_ClassRecord = new DSkin.Controls.DSkinButton();
            this.dskpnl_Control.SuspendLayout();
            this.dskpnl_Entries.SuspendLayout();
            this.SuspendLayout();
            // 
            // dskpnl_Control
            // 
            this.dskpnl_Control.Controls.Add(this.dsklbl_Classes);
            this.dskpnl_Control.Controls.Add(this.dskpnl_Entries);
            // 
            // dsklbl_Classes
            // 
            this.dsklbl_Classes.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dsklbl_Classes.ForeColor = System.Drawing.Color.FromArgb(74, 74, 74);
            this.dsklbl_Classes.Location = new System.Drawing.Point(420, 60);
            this.dsklbl_Classes.Name = "dsklbl_Classes";
            this.dsklbl_Classes.Size = new System.Drawing.Size(100, 26);
            this.dsklbl_Classes.TabIndex = 1;
            this.dsklbl_Classes.Text = "任课班级：";
            // 
            // dskpnl_Entries
            // 
            this.dskpnl_Entries.BackColor = System.Drawing.Color.Transparent;
            this.dskpnl_Entries.Controls.Add(this.dskbtn_NewExercise);
            this.dskpnl_Entries.Controls.Add(this.dskbtn_SendQuestion);
            this.dskpnl_Entries.Controls.Add(this.dskbtn_ClassRecord);
            this.dskpnl_Entries.Location = new System.Drawing.Point(34, 140);
            this.dskpnl_Entries.Name = "dskpnl_Entries";
            this.dskpnl_Entries.Size = new System.Drawing.Size(840, 240);
            this.dskpnl_Entries.TabIndex = 0;
            // 
            // dskbtn_NewExercise
            // 
            this.dskbtn_NewExercise.BaseColor = System.Drawing.Color.FromArgb(0, 122, 255);
            this.dskbtn_NewExercise.ButtonBorderWidth = 0;
            this.dskbtn_NewExercise.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dskbtn_NewExercise.ForeColor = System.Drawing.Color.White;
            this.dskbtn_NewExercise.IsPureColor = true;
            this.dskbtn_NewExercise.Location = new System.Drawing.Point(0, 0);
            this.dskbtn_NewExercise.Name = "dskbtn_NewExercise";
            this.dskbtn_NewExercise.Radius = 10;
            this.dskbtn_NewExercise.ShowButtonBorder = false;
            this.dskbtn_NewExercise.Size = new System.Drawing.Size(240, 240);
            this.dskbtn_NewExercise.TabIndex = 0;
            this.dskbtn_NewExercise.Text = "新建习题";
            this.dskbtn_NewExercise.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_NewExercise.Click += new System.EventHandler(this.dskbtn_NewExercise_Click);
            // 
            // dskbtn_SendQuestion
            // 
            this.dskbtn_SendQuestion.BaseColor = System.Drawing.Color.FromArgb(0, 122, 255);
            this.dskbtn_SendQuestion.ButtonBorderWidth = 0;
            this.dskbtn_SendQuestion.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dskbtn_SendQuestion.ForeColor = System.Drawing.Color.White;
            this.dskbtn_SendQuestion.IsPureColor = true;
            this.dskbtn_SendQuestion.Location = new System.Drawing.Point(300, 0);
            this.dskbtn_SendQuestion.Name = "dskbtn_SendQuestion";
            this.dskbtn_SendQuestion.Radius = 10;
            this.dskbtn_SendQuestion.ShowButtonBorder = false;
            this.dskbtn_SendQuestion.Size = new System.Drawing.Size(240, 240);
            this.dskbtn_SendQuestion.TabIndex = 1;
            this.dskbtn_SendQuestion.Text = "下发答题";
            this.dskbtn_SendQuestion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_SendQuestion.Click += new System.EventHandler(this.dskbtn_SendQuestion_Click);
            // 
            // dskbtn_ClassRecord
            // 
            this.dskbtn_ClassRecord.BaseColor = System.Drawing.Color.FromArgb(0, 122, 255);
            this.dskbtn_ClassRecord.ButtonBorderWidth = 0;
            this.dskbtn_ClassRecord.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dskbtn_ClassRecord.ForeColor = System.Drawing.Color.White;
            this.dskbtn_ClassRecord.IsPureColor = true;
            this.dskbtn_ClassRecord.Location = new System.Drawing.Point(600, 0);
            this.dskbtn_ClassRecord.Name = "dskbtn_ClassRecord";
            this.dskbtn_ClassRecord.Radius = 10;
            this.dskbtn_ClassRecord.ShowButtonBorder = false;
            this.dskbtn_ClassRecord.Size = new System.Drawing.Size(240, 240);
            this.dskbtn_ClassRecord.TabIndex = 2;
            this.dskbtn_ClassRecord.Text = "统计分析";
            this.dskbtn_ClassRecord.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtn_ClassRecord.Click += new System.EventHandler(this.dskbtn_ClassRecord_Click);
            // 
            // FrmHome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(1213, 815);
            this.Name = "FrmHome";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmHome_FormClosing);
            this.Load += new System.EventHandler(this.FrmHome_Load);
            this.Shown += new System.EventHandler(this.FrmHome_Shown);
            this.dskpnl_Control.ResumeLayout(false);
            this.dskpnl_Entries.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
