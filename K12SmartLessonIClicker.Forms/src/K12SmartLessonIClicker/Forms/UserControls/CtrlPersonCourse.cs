/*
 * Builds a list of course buttons for the grade held in ClassLoginDataCache, taken from the
 * teacher's classes passed to the constructor. The button whose course matches the cached course
 * name starts out highlighted. Clicking a button highlights only that one and publishes
 * ChangeClassEventData on the shared MessageHub, carrying the class stored in the button's Tag.
 * The buttons are built on Load, so the list and the cache must be ready before the control is
 * first shown.
 */
using DSkin.DirectUI;
using DSkin.Forms;
using Easy.MessageHub;
using K12SmartLessonIClicker.AppService.ClassHome.Dto;
using K12SmartLessonIClicker.Forms.ExtendMethod;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Forms.Properties;
using K12SmartLessonIClicker.Strings;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.UserControls
{
    public partial class CtrlPersonCourse : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// Subscribers elsewhere receive the course change through this shared instance.
        /// </summary>
        private MessageHub hub = MessageHub.Instance;
        private List<TeacherClassDto> _teacherClassList = new List<TeacherClassDto>();

        /// <summary>
        /// Keeps a reference to the caller's list, so changes made before Load show up in the
        /// buttons. A null list throws when Load runs ForEach.
        /// </summary>
        public CtrlPersonCourse(List<TeacherClassDto> teacherClassList)
        {
            InitializeComponent();
            this._teacherClassList = teacherClassList;
        }

        /// <summary>
        /// Load fires once, on first display, so the buttons are built a single time.
        /// </summary>
        private void CtrlPersonCourse_Load(object sender, EventArgs e)
        {
            InitCtrlCourses();

        }

        /// <summary>
        /// 初始化控件列表
        /// </summary>
        private void InitCtrlCourses()
        {
            //将相同的课程名称去重
            (from getCourseName in (new Func<List<string>>(() =>
            {
                List<string> datas = new List<string>();
                _teacherClassList.ForEach(classDto =>
                {
                    // Only classes in the cached grade count. Several classes of one course give
                    // repeated names, and Distinct below keeps the first, in list order.
                    if (classDto.GradeId == ClassLoginDataCache.GradeId)
                    {
                        datas.Add(classDto.CourseName);
                    }
                });
                return datas;
            }))()
             select getCourseName).Distinct().ToList().ForEach(couresename =>
             {
                 DSkin.Controls.DSkinButton btn = new DSkin.Controls.DSkinButton();//创建课程按钮
                 // The width sets where the checkmark sits: 384 - 55 = 329 px from the left, 12 px
                 // down inside the 60 px height.
                 btn.Width = 384;
                 btn.Height = 60;
                 btn.BaseColor = ColorTranslator.FromHtml("#FFFFFF");
                 btn.IsPureColor = true;
                 btn.Font = new Font("微软雅黑", 14F, FontStyle.Regular);
                 // The leading spaces keep the left-aligned name off the button edge.
                 btn.Text = "  " + couresename;
                 btn.TextAlign = ContentAlignment.MiddleLeft;
                 // When several classes share the course and grade, only the first is attached. It
                 // can't be null, because the name came from a matching entry.
                 btn.Tag = _teacherClassList.FirstOrDefault(p => p.CourseName == couresename && p.GradeId == ClassLoginDataCache.GradeId);
                 btn.Margin = new Padding(30, 20, 0, 0);
                 var checkimage = Resources.change_select.AddDuiBaseControl(ImageLayout.Center, Cursors.Default, new Size(30, 30), new Point(btn.Width - 55, 12));
                 checkimage.Cursor = System.Windows.Forms.Cursors.Hand;

                 // An exact string match against the cached course decides which button starts
                 // selected.
                 if (couresename == ClassLoginDataCache.CoureseName)
                 {
                     btn.ButtonBorderColor = ColorTranslator.FromHtml("#007AFF");
                     btn.ForeColor = ColorTranslator.FromHtml("#007AFF");
                     checkimage.Visible = true;
                     btn.DUIControls.Add(checkimage);
                 }
                 else
                 {
                     btn.ButtonBorderColor = ColorTranslator.FromHtml("#E5E5E5");
                     btn.ForeColor = ColorTranslator.FromHtml("#4A4A4A");
                     // Every button gets a checkmark, and only its visibility differs, because
                     // RecoverBtnStyle toggles it on all buttons.
                     checkimage.Visible = false;
                     btn.DUIControls.Add(checkimage);
                 }
                 btn.Click += BtnCourse_Click;
                 dSkinFlowLayoutPanel.Controls.Add(btn);
             });
            // Repaints the panel once, after all the buttons are added.
            dSkinFlowLayoutPanel.Invalidate();//刷新课程列表页面
        }


        /// <summary>
        /// 切换学科
        /// </summary>
        private void BtnCourse_Click(object sender, EventArgs e)
        {
            // Restyles first, then publishes, so the highlight moves even if no subscriber acts.
            RecoverBtnStyle(sender);

            hub.Publish(new ChangeClassEventData()
            {
                PersonChangeType = PersonChangeTypes.Course,
                TeacherClassData = ((DSkin.Controls.DSkinButton)sender).Tag as TeacherClassDto,//获取当前课程数据
            });//发布MessageHub

        }

        /// <summary>
        /// 回复btn样式
        /// </summary>
        /// <param name="sender"></param>
        private void RecoverBtnStyle(object sender)
        {
            // Resets every button to the unselected colors and hides all of its DUI children,
            // which here is just the checkmark.
            foreach (var item in this.dSkinFlowLayoutPanel.Controls)
            {
                if (item is DSkin.Controls.DSkinButton)
                {
                    var recoverBtn = item as DSkin.Controls.DSkinButton;
                    recoverBtn.ButtonBorderColor = ColorTranslator.FromHtml("#E5E5E5");
                    recoverBtn.ForeColor = ColorTranslator.FromHtml("#4A4A4A");
                    foreach (var obj in recoverBtn.DUIControls)
                    {
                        if (obj is DuiBaseControl)
                        {
                            (obj as DuiBaseControl).Visible = false;
                        }
                    }
                }

            }
            // The handler is attached only to buttons built in InitCtrlCourses, so this cast
            // yields a button.
            var senderBtn = (sender as DSkin.Controls.DSkinButton);
            senderBtn.ButtonBorderColor = ColorTranslator.FromHtml("#007AFF");
            senderBtn.ForeColor = ColorTranslator.FromHtml("#007AFF");

            // Shows the checkmark only on the clicked button, leaving exactly one selected.
            foreach (var obj in senderBtn.DUIControls)
            {
                if (obj is DuiBaseControl)
                {
                    (obj as DuiBaseControl).Visible = true;
                }
            }
        }
    }
}
