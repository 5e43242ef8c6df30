using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using Easy.MessageHub;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.AppService.LessonResources.Dto;
using K12SmartLessonIClicker.Common;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Forms.ExtendMethod;
using K12SmartLessonIClicker.Forms.Manager;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Forms.UserControls;
using K12SmartLessonIClicker.Strings;
using K12SmartLessonIClicker.Strings.Base.DataCloud;

namespace K12SmartLessonIClicker.Forms.FrmPages
{
    /// <summary>
    /// 下发答题题目列表：习题的客观题及本班的正确率，下发后转到提示界面和答题界面
    /// </summary>
    public class FrmDistriQuestionStemList : FrmBase
    {
        private readonly IQuestionService _questionService;
        private readonly IClassRecordService _classRecordService;

        private readonly CtrlDistributeQuestionList controlList = new CtrlDistributeQuestionList();
        private readonly DSkinPanel bottomPanel = new DSkinPanel();
        private readonly DSkinButton dBtnSend = new DSkinButton();

        private ExerciserResourceDto _exerciserResource;
        private LibraryPackageDto _package;

        public FrmDistriQuestionStemList(IQuestionService questionService, IClassRecordService classRecordService)
        {
            _questionService = questionService;
            _classRecordService = classRecordService;
            WindowState = FormWindowState.Maximized;
            controlList.Width = 960;
            dBtnSend.Size = new Size(151, 52);
            dBtnSend.Text = "下发题目";
            dBtnSend.ForeColor = Color.White;
            dBtnSend.BaseColor = Color.FromArgb(0, 122, 255);
            dBtnSend.Radius = 10;
            dBtnSend.IsPureColor = true;
            dBtnSend.ShowButtonBorder = false;
            dBtnSend.Font = new Font("微软雅黑", 21F, FontStyle.Regular, GraphicsUnit.Pixel);
            dBtnSend.Click += dBtnSend_Click;
            bottomPanel.Height = 88;
            bottomPanel.Dock = DockStyle.Bottom;
            bottomPanel.BackColor = Color.White;
            bottomPanel.Controls.Add(dBtnSend);
            dskpnl_Control.Controls.Add(bottomPanel);
            dskpnl_Control.Controls.Add(controlList);
            dskpnl_Control.SizeChanged += Dskpnl_Control_SizeChanged;
        }

        protected override void OnLoad(EventArgs e)
        {
            Width = Screen.PrimaryScreen.WorkingArea.Width;
            Height = Screen.PrimaryScreen.WorkingArea.Height;
            base.OnLoad(e);
            BaseTitle = _exerciserResource.Title;
            BaseGobackInfo = "返回列表";
        }

        /// <summary>
        /// 设置下发的习题；习题没有客观题时返回false
        /// </summary>
        public bool SetQuestionStem(ExerciserResourceDto exerciserResource)
        {
            try
            {
                var package = _questionService.GetQuestions(exerciserResource.Id);
                var resource = _questionService.GetLibraryPackageByID(exerciserResource.Id);
                // 云端习题从下载的文件读入：第一次导入，云端修改过的再同步
                if ((package == null || package.CloudModify == (int)ISCloud.Synchronized) && File.Exists(resource.LocationPath))
                {
                    var cloudPackage = JsonHelper.JsonToEntity<CloudExerciseQuestionJson>(File.ReadAllText(resource.LocationPath)).ToLibraryPackage(resource);
                    cloudPackage.QuestionGroupList.ForEach(p => p.Title = p.Title ?? string.Empty);
                    package = package == null ? _questionService.AddQuestions(cloudPackage, resource.LocationPath) : _questionService.AsyncQuestions(cloudPackage, resource.LocationPath);
                }
                if (package == null || package.QuestionGroupList.Sum(p => p.QuestionList.Count) == 0)
                {
                    return false;
                }
                _exerciserResource = exerciserResource;
                _package = package;
                ShowQuestions();
                return true;
            }
            catch (Exception ex)
            {
                K12Logger.Instance().WriteErrorLog(GetType(), ex);
                return false;
            }
        }

        /// <summary>
        /// 题目列表，附本班答过这份习题的正确率（最近一次）
        /// </summary>
        private void ShowQuestions()
        {
            var useQuestions = _classRecordService.GetUseQuestionByLibraryId(_package.Id, ClassLoginDataCache.ClassId, ClassLoginDataCache.CourseId, ClassLoginDataCache.GradeId);
            controlList.SetQuestions(_package, useQuestions.OrderByDescending(p => p.FKClassRecordId).ToList());
        }

        /// <summary>
        /// 答题结束回到列表时刷新正确率
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && _package != null)
            {
                ShowQuestions();
            }
        }

        /// <summary>
        /// 下发题目：软件未激活时不能答题
        /// </summary>
        private void dBtnSend_Click(object sender, EventArgs e)
        {
            var verifyResult = ActivateManager.Instance.Verify();
            if (!string.IsNullOrEmpty(verifyResult))
            {
                Form form = CustomerSettingManager.GetActivateNotify() ? (Form)new FrmActivateNotification() : new FrmDialogs(verifyResult, "", MsgType.Ok);
                form.TopMost = true;
                form.ShowDialog();
                return;
            }
            SendQuestions();
        }

        /// <summary>
        /// 通过校验后下发：对象化题目，发给答题器，提示学生进入答题模式，之后转到答题界面
        /// </summary>
        internal void SendQuestions()
        {
            // 答题器上的作业名只有3位
            var workName = new Random().Next(100, 1000).ToString();
            QuestionManager.LoadQuestionWork(_exerciserResource, _package, workName);
            var sendQuestion = _package.ToSendQuestion(workName, _exerciserResource.Title);
            var result = new AdapterDeviceSender().Send(sendQuestion);
            if (!string.IsNullOrEmpty(result))
            {
                Form dialog = new FrmDialogs("下发失败", result, MsgType.Ok);
                dialog.TopMost = true;
                dialog.ShowDialog();
                return;
            }
            var tipMsgForm = Program.container.GetInstance<FrmTipMsgForm>();
            // 提示界面盖住本界面
            tipMsgForm.StartPosition = FormStartPosition.Manual;
            tipMsgForm.Bounds = Bounds;
            tipMsgForm.Show();
            tipMsgForm.SetTipMsg((int)OperationModeEnum.AnswerMode, sendQuestion.questions, workName);
            tipMsgForm.SetAutoClose();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            MessageHub.Instance.Publish(new FrmManagerEventDatas()
            {
                FrmChangeType = FrmChangeTypes.FrmClose,
                FrmType = FrmTypes.FrmDistriQuestionStemList
            });
        }

        private void Dskpnl_Control_SizeChanged(object sender, EventArgs e)
        {
            controlList.Height = dskpnl_Control.Height - bottomPanel.Height;
            controlList.Location = new Point((dskpnl_Control.Width - controlList.Width) / 2, 0);
            dBtnSend.Location = new Point((bottomPanel.Width - dBtnSend.Width) / 2, (bottomPanel.Height - dBtnSend.Height) / 2);
        }
    }
}
