/*
 * Shows one selectable button per distinct grade found in the teacher's class list and reports
 * which grade the user picks. On Load, the buttons are built into the flow panel, and the one
 * matching ClassLoginDataCache.GradeName starts highlighted. Each button's Tag holds a
 * TeacherClassDto for its grade. A click restyles the buttons so only the clicked one is marked,
 * then publishes a ChangeClassEventData through the shared MessageHub.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin.DirectUI;
using Easy.MessageHub;
using K12SmartLessonIClicker.AppService.ClassHome.Dto;
using K12SmartLessonIClicker.Forms.ExtendMethod;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Forms.Properties;
using K12SmartLessonIClicker.Strings;

namespace K12SmartLessonIClicker.Forms.UserControls
{
    public partial class CtrlPersonGrade : DSkin.Controls.DSkinUserControl
    {
        private MessageHub hub = MessageHub.Instance;
        /// <summary>
        /// This starting list is replaced by the constructor argument, which is kept by reference,
        /// so changes the caller makes before Load still show. A null argument would throw when
        /// Load runs.
        /// </summary>
        List<TeacherClassDto> _teacherClassList = new List<TeacherClassDto>();

        /// <summary>
        /// The list is only stored here; no buttons exist until the Load event fires.
        /// </summary>
        public CtrlPersonGrade(List<TeacherClassDto> teacherClassList)
        {
            InitializeComponent();
            _teacherClassList = teacherClassList;
        }


        private void CtrlPersonGrade_Load(object sender, EventArgs e)
        {
            InitCtrlGrade();
        }

        private void InitCtrlGrade()
        {
            List<string> showData = new List<string>();
            _teacherClassList.ForEach(classDto =>
            {
                showData.Add(classDto.GradeName);
            });
            //获取年级数
            List<string> gradeNames = showData.Distinct().ToList();
            // Duplicate grade names collapse to one button, so three classes in two grades give
            // two buttons.
            gradeNames.ForEach(gradename =>
            {
                DSkin.Controls.DSkinButton btn = new DSkin.Controls.DSkinButton();
                btn.Width = 384;
                btn.Height = 60;
                btn.BaseColor = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
                btn.IsPureColor = true;
                btn.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular);
                // The two leading spaces add to the 15-pixel left padding to push the text further
                // from the border.
                string gradeName = "  " + gradename;
                btn.Text = gradeName;
                btn.TextAlign = ContentAlignment.MiddleLeft;
                btn.Padding = new Padding(15, 0, 0, 0);

                //获取改年级实体类
                btn.Tag = _teacherClassList.FirstOrDefault(p => p.GradeName == gradename);
                btn.Margin = new Padding(30, 20, 0, 0);

                //添加按钮中的选中中标识
                DuiBaseControl dui = Resources.change_select.AddDuiBaseControl(ImageLayout.Center, Cursors.Default, new Size(30, 30), new Point(btn.Width + (-55), 12));
                dui.Cursor = Cursors.Hand;

                // A grade matching the cached grade starts highlighted. If none match, every
                // button starts plain.
                if (gradename == ClassLoginDataCache.GradeName)
                {
                    btn.ButtonBorderColor = System.Drawing.ColorTranslator.FromHtml("#007AFF");
                    btn.ForeColor = System.Drawing.ColorTranslator.FromHtml("#007AFF");
                    dui.Visible = true;
                    btn.DUIControls.Add(dui);
                }
                else
                {
                    btn.ButtonBorderColor = ColorTranslator.FromHtml("#E5E5E5");
                    btn.ForeColor = ColorTranslator.FromHtml("#4A4A4A");
                    dui.Visible = false;
                    btn.DUIControls.Add(dui);
                }

                btn.Click += BtnGrade_Click;
                dSkinFlowLayoutPanel.Controls.Add(btn);
            });

            dSkinFlowLayoutPanel.Invalidate();
        }

        private void BtnGrade_Click(object sender, EventArgs e)
        {
            // Styles are updated before publishing, so subscribers see the new selection already
            // drawn.
            RecoverBtnStyle(sender);

            hub.Publish(new ChangeClassEventData()
            {
                PersonChangeType = PersonChangeTypes.Grade,
                TeacherClassData = (TeacherClassDto)((DSkin.Controls.DSkinButton)sender).Tag
            });
        }

        /// <summary>
        /// The sender must be a DSkinButton; otherwise the cast below throws after all buttons have
        /// already been reset.
        /// </summary>
        private void RecoverBtnStyle(object sender)
        {
            //还原按钮样式
            foreach (var item in dSkinFlowLayoutPanel.Controls)
            {
                if (item is DSkin.Controls.DSkinButton)
                {
                    DSkin.Controls.DSkinButton btn = (DSkin.Controls.DSkinButton)item;
                    btn.ButtonBorderColor = ColorTranslator.FromHtml("#E5E5E5");
                    btn.ForeColor = ColorTranslator.FromHtml("#4A4A4A");
                    foreach (var dui in btn.DUIControls)
                    {
                        // Every DuiBaseControl on a button is hidden or shown together, and with
                        // the one icon per button this amounts to toggling that tick.
                        if (dui is DuiBaseControl)
                        {
                            ((DuiBaseControl)dui).Visible = false;
                        }
                    }
                }
            }

            //设置按钮选中样式
            DSkin.Controls.DSkinButton selectBtn = (DSkin.Controls.DSkinButton)sender;
            selectBtn.ButtonBorderColor = ColorTranslator.FromHtml("#007AFF");
            selectBtn.ForeColor = ColorTranslator.FromHtml("#007AFF");
            //选中按钮中的选中中标识
            foreach (var dui in selectBtn.DUIControls)
            {
                if (dui is DuiBaseControl)
                {
                    ((DuiBaseControl)dui).Visible = true;
                }
            }
        }
    }
}
