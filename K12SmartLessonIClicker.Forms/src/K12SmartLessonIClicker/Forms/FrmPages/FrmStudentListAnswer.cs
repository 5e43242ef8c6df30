/*
 * Drives the answering screen: it shows which class students have submitted answers to the current
 * question, keeps a running timer, and lets the teacher collect answers, switch to the question
 * list, cancel, or stop. Submissions arrive through MessageHub subscriptions and are marshalled
 * onto the UI thread through Invoke before the student grid and header counts are updated.
 * LoadStudents must be called to fill the grid and start the timer. StopAnswer saves the work,
 * builds the analysis and opens the analysis window. The FormClosing handler unsubscribes from the
 * hub and, unless an analysis window was opened, tells the form manager that this window closed.
 */
using DSkin.Controls;
using DSkin.Forms;
using Easy.MessageHub;
using K12AdapterLibrary.AnswerAdapter;
using K12AdapterLibrary.Models;
using K12AdapterLibrary.Models.EventModel;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.AppService.LessonResources.Dto;
using K12SmartLessonIClicker.AppService.QuestionWork.Dto;
using K12SmartLessonIClicker.Common.Base.Common;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Forms.Manager;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Forms.UserControls;
using K12SmartLessonIClicker.Strings;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.FrmPages
{
    /// <summary>
    ///     答题界面
    /// </summary>
    public partial class FrmStudentListAnswer : FrmBase
    {
        /// <summary>
        ///     计时
        /// </summary>
        private int currentCount;

        /// <summary>
        ///     倒计时？
        /// </summary>
        private bool IsDownCount;

        /// <summary>
        /// Distinct ids of class students who have submitted; its count drives both header counts
        /// and the automatic stop.
        /// </summary>
        private readonly List<int> mHandleKids = new List<int>();

        /// <summary>
        /// The hub is shared across the app, so the three subscription ids below are kept to remove
        /// these handlers when the form closes.
        /// </summary>
        private readonly MessageHub hub = MessageHub.Instance;

        private Guid mHandleGuid;

        private Guid mReceiveAnswerGuid;

        private Guid mDeviceGuid;

        // 学生列表/默认显示学生列表
        private bool isShowStudentList = true;

        /// <summary>
        /// HTML for the header label; {0} is the heading text.
        /// </summary>
        private string headerContent = "<div style=\"font-size:40px;text-align:center;font-weight:bold;margin-top:15px\">{0}</div>";

        /// <summary>
        /// Same layout as headerContent, with {1} shown in red quotes; Init fills it with the
        /// course name and question name.
        /// </summary>
        private string headerContentContainSubject = "<div style=\"font-size:40px;text-align:center;font-weight:bold;margin-top:15px\">{0} <span style=\"color:red\">\"{1}\"</span></div>";

        /// <summary>
        /// Only changes the confirmation wording on later clicks of the gather button.
        /// </summary>
        private bool isGatherAnswer = false;

        // 是否结束答题后跳转到统计分析
        private bool isStopAnswerThenShowAnalyze;

        // 是否正在结束答题
        private bool isStopping;

        /// <summary>
        /// Question list shown in place of the student grid when toggled. It is added to PanelBody
        /// on load, sized by the SizeChanged handlers, and filled on load only if a package exists.
        /// </summary>
        private CtrlDistributeQuestionList controlList = new CtrlDistributeQuestionList();

        private IQuestionWorkService mQuestionWorkService;

        private IClassRecordService mClassRecordService;

        public FrmStudentListAnswer(IQuestionWorkService questionWorkService, IClassRecordService classRecordService)
        {
            // Designer controls must exist before the size handlers below are attached to them.
            InitializeComponent();
            dskpnl_Control.SizeChanged += FrmStudentListAnswer_SizeChanged;
            headerTimeCountLabel1.SizeChanged += HeaderTimeCountLabel1_SizeChanged; 
            headerUnsubmittedNumberLabel.SizeChanged += HeaderUnsubmittedNumberLabel_SizeChanged;
            // The handler named for the class-name label is attached to the submitted-count label;
            // it recenters all three header labels whenever that label resizes.
            headerSubmittedNumberLabel.SizeChanged += HeaderClassNameLabel_SizeChanged;
            Load += FrmStudentListAnswer_Load;
            controlList.SizeChanged += ControlList_SizeChanged;
            // 显示断连状态
            StudentListBox.ShowDisconnected = true;
            // 订阅学生会话状态变化通知
            mHandleGuid = hub.Subscribe<SessionStatusChangedEventData>(EventHandle);
            // 接收器插拔时同样刷新
            mDeviceGuid = hub.Subscribe<DeviceChangedEventData>(p => EventHandle(null));
            // 监听点击提交
            mReceiveAnswerGuid = hub.Subscribe<ReceiveAnswerEventData>(ReceiveAnswerEventHandle);
            // Services are used only when answering stops: to save the work, build the analysis
            // and upload it.
            mQuestionWorkService = questionWorkService;
            mClassRecordService = classRecordService;
        }

        /// <summary>
        /// Sets the title and back-button text after the base load has run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            BaseTitle = QuestionAdapterConstant.Title;
            // 按钮返回名称
            BaseGobackInfo = @"取消答题";
        }

        private void HeaderClassNameLabel_SizeChanged(object sender, EventArgs e)
        {
            LabelControlRelocation();
        }

        /// <summary>
        /// Keeps the unsubmitted label 20 px to the right of the submitted label when its own text
        /// width changes.
        /// </summary>
        private void HeaderUnsubmittedNumberLabel_SizeChanged(object sender, EventArgs e)
        {
            headerUnsubmittedNumberLabel.Location = new Point(headerSubmittedNumberLabel.Location.X + headerSubmittedNumberLabel.Width + 20, headerUnsubmittedNumberLabel.Location.Y);
        }

        /// <summary>
        /// Keeps the timer label 20 px to the left of the submitted label, so longer time text
        /// grows leftward.
        /// </summary>
        private void HeaderTimeCountLabel1_SizeChanged(object sender, EventArgs e)
        {
            headerTimeCountLabel1.Location = new Point(headerSubmittedNumberLabel.Location.X - headerTimeCountLabel1.Width - 20, headerTimeCountLabel1.Location.Y);
        }

        /// <summary>
        /// Hiding first keeps the window out of view while the cleanup below runs. Unsubscribing
        /// stops hub events from reaching this form after it closes.
        /// </summary>
        private void FrmStudentListAnswer_FormClosing(object sender, FormClosingEventArgs e)
        {
            Visible = false;
            hub.Unsubscribe(mHandleGuid);
            hub.Unsubscribe(mReceiveAnswerGuid);
            hub.Unsubscribe(mDeviceGuid);
            // 关闭时计时器关闭
            Stop();
            // When StopAnswer has opened the analysis window, the form manager is not told about
            // this close.
            if (!isStopAnswerThenShowAnalyze)
            {
                // 改变FrmManger窗体状态
                MessageHub.Instance.Publish(new FrmManagerEventDatas()
                {
                    FrmChangeType = FrmChangeTypes.FrmClose,
                    FrmType = FrmTypes.FrmStudentListAnswer
                });
            }
        }

        /// <summary>
        /// Attached to dskpnl_Control.SizeChanged but measures against the form Width. Example:
        /// Width 1364 and gather button 151 wide give X=606; the stop button sits at 606-151-30=425
        /// and the list button at 606+151+30=787.
        /// </summary>
        private void FrmStudentListAnswer_SizeChanged(object sender, EventArgs e)
        {
            LabelControlRelocation();
            dBtnGatherAnswer.Location = new Point((Width - dBtnGatherAnswer.Width) / 2, dBtnGatherAnswer.Location.Y);
            dBtnStopAnswer.Location = new Point(dBtnGatherAnswer.Location.X - dBtnStopAnswer.Width - 30, dBtnStopAnswer.Location.Y);
            dBtnList.Location = new Point(dBtnGatherAnswer.Location.X + dBtnGatherAnswer.Width + 30, dBtnList.Location.Y);
            // The question list fills the panel height above the bottom buttons, e.g. 662-80=582,
            // and is centered horizontally 5 px from the top.
            controlList.Height = dskpnl_Control.Height - PanelBottom.Height;
            controlList.Location = new Point((Width - controlList.Width) / 2, 5);
        }

        /// <summary>
        /// Re-centers and re-heights the question list after its own size changes, such as when its
        /// width is set on load.
        /// </summary>
        private void ControlList_SizeChanged(object sender, EventArgs e)
        {
            controlList.Height = dskpnl_Control.Height - PanelBottom.Height;
            controlList.Location = new Point((Width - controlList.Width) / 2, 5);
        }

        /// <summary> 加载 </summary>
        private void FrmStudentListAnswer_Load(object sender, EventArgs e)
        {
            // Shrinks the header from its designer height of 160 to 140 and moves the body up to
            // start right under it.
            PanelHeader.Height = 140;
            PanelBody.Location = new Point(PanelBody.Location.X, PanelHeader.Height);
            headerClassNameLabel.Height = 80;
            headerDescriptionPanel.Height = 60;
            headerDescriptionPanel.Location = new Point(headerDescriptionPanel.Location.X, headerDescriptionPanel.Height);


            // 显示题目列表
            controlList.Visible = !isShowStudentList;
            // A fixed width of 960; centering is done by the size handlers.
            controlList.Width = 960;
            if (QuestionManager.LibraryPackage != null)
            {
                controlList.SetQuestions(QuestionManager.LibraryPackage, null);
            }
            // The list is added after the StudentListBox, and its visibility is the inverse of the
            // grid's, so only one of them is visible at a time.
            PanelBody.Controls.Add(controlList);
            dBtnGatherAnswer.Height = dBtnStopAnswer.Height = dBtnList.Height = 52;
        }

        /// <summary> 停止答题 </summary>
        private async void dBtnStopAnswer_Click(object sender, EventArgs e)
        {
            // Only Cancel aborts; any other dialog result goes on to stop and save.
            Form dialog = new FrmDialogs("是否结束?","学生将无法继续提交答案");
            dialog.TopMost = true;
            dialog.ShowDialog();
            if (dialog.DialogResult == DialogResult.Cancel)
            {
                return;
            }
            await StopAnswer();
        }

        /// <summary> 收取答案 </summary>
        private void dBtnGatherAnswer_Click(object sender, EventArgs e)
        {
            // The wording changes after the first collect, but the same device command is sent
            // every time.
            var message = "是否收取答案?";
            if (isGatherAnswer) message = "是否再次收取答案?";
            Form dialog = new FrmDialogs(message);
            dialog.TopMost = true;
            dialog.ShowDialog();
            if (dialog.DialogResult == DialogResult.Cancel)
            {
                return;
            }
            // With no current question nothing is sent, yet isGatherAnswer is still set.
            if (QuestionAdapterConstant.Question != null)
            {
                var adapter = new AdapterDeviceSender();
                // 通知答题器收取答案
                adapter.Send(new SendQuestion() { 
                    cmd = 4,
                    course = QuestionAdapterConstant.Question.course
                });
            }
            isGatherAnswer = true;
        }

        /// <summary> 查看题目列表 </summary>
        private void dBtnList_Click(object sender, EventArgs e)
        {
            // Toggles between the submission grid with its header and the question list; the
            // button text names the view the next click will show.
            isShowStudentList = !isShowStudentList;
            controlList.Visible = !isShowStudentList;
            StudentListBox.Visible = isShowStudentList;
            PanelHeader.Visible = isShowStudentList;
            // 显示哪列不显示哪样
            dBtnList.Text = isShowStudentList ? "查看题目列表" : "返回提交情况";
        }

        // 加载学生列表
        public void LoadStudents(List<int> kids)
        {
            // Order matters: the grid is laid out inside PanelBody, then filled with class
            // members, then submission marks are applied by Init, then timing starts. Init also
            // calls Start; Start removes the handler before adding it, so the second call does not
            // double the tick rate.
            StudentListBox.InitTableLayoutPanel(PanelBody);
            // 加载当前课堂人员
            StudentListBox.LoadStudentList();
            // 初始化学生提交状态
            Init(kids);
            // 开始计时
            Start();
        }

        /// <summary>
        /// 标记学生提交成功
        /// </summary>
        /// <param name="studentId"></param>
        public void SetHandKid(int studentId)
        {
            // 检测班级是否包含该id
            if (!ClassLoginDataCache.StudentListCache.Exists(p => p.StudentId == studentId))
            {
                // Ids not in the class cache are ignored, so they never count toward submitted or
                // unsubmitted totals.
                return;
            }
            // Repeat submissions from the same student do not raise the count.
            if (mHandleKids.Contains(studentId)) return;
            // Hub handlers may call this off the UI thread; Invoke runs the control updates and
            // the list change on the UI thread. Example: 40 students in the class and 3 recorded
            // show 3 submitted and 37 unsubmitted.
            Invoke(new Action(() =>
            {
                try
                {
                    // 修改selectbot
                    StudentListBox.SetSingleStudentStatus(studentId, true);
                    // 添加id
                    mHandleKids.Add(studentId);
                    // 修改提交显示人数
                    headerSubmittedNumberLabel.Text = $"已提交人数:{mHandleKids.Count}";
                    // 修改未提交显示人数
                    headerUnsubmittedNumberLabel.Text = $"未提交人数:{ClassLoginDataCache.StudentListCache.Count - mHandleKids.Count}";
                }
                catch (Exception ex)
                {
                    K12Logger.Instance().WriteErrorLog(GetType(), ex);
                }
            }));
        }

        /// <summary>
        /// 初始化学生提交状态
        /// </summary>
        /// <param name="kids"></param>
        public void Init(List<int> kids)
        {
            // Restarts in count-up mode. currentCount is not cleared here, so the shown time
            // continues from its current value unless Stop ran before.
            IsDownCount = false;
            // 清空id列表以及计数
            mHandleKids.Clear();
            StudentListBox.ResetButtonStatus();
            // 刷新计时器
            RefreshTimeShower();
            if(QuestionAdapterConstant.Question != null)
            {
                headerClassNameLabel.Text = string.Format(headerContentContainSubject, "提交情况", ClassLoginDataCache.CoureseName + " " + QuestionAdapterConstant.Question.name);
            }else
            {
                headerClassNameLabel.Text = string.Format(headerContent, "提交情况");
            }
            headerSubmittedNumberLabel.Text = $"已提交人数:{mHandleKids.Count}";
            headerUnsubmittedNumberLabel.Text = $"未提交人数:{ClassLoginDataCache.StudentListCache.Count - mHandleKids.Count}";
            // Replays submissions already known when the screen opens through the same path as
            // live ones, with the same filtering and duplicate checks.
            kids.ForEach(p =>
            {
                SetHandKid(p);
            });
            headerTimeCountLabel1.ForeColor = Color.FromArgb(255, 149, 0);
            Start();
        }

        /// <summary>
        /// 计时器
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            // 倒计时逻辑
            if (!IsDownCount)
            {
                // Counts up one second per tick, since Start sets the interval to 1000 ms.
                currentCount++;
                RefreshTimeShower();
            }
            else
            {
                // In count-down mode the timer stops once the value goes below zero, and
                // RefreshTimeShower then shows it as 00:00.
                currentCount--;
                if (currentCount < 0)
                {
                    timer.Stop();
                }
                RefreshTimeShower();
            }
        }

        #region 计时器

        /// <summary>
        /// 开始计时
        /// </summary>
        private void Start()
        {
            timer.Interval = 1000;
            timer.Enabled = true;
            // Removing the handler before adding it keeps exactly one Timer_Tick subscription
            // however often Start is called.
            timer.Tick -= Timer_Tick;
            timer.Tick += Timer_Tick;
            timer.Start();
        }

        /// <summary>
        /// 停止计时
        /// </summary>
        private void Stop()
        {
            timer.Stop();
            // The reset lets the next Start count from zero; StopAnswer reads currentCount before
            // the close handler calls Stop.
            currentCount = 0;
        }

        /// <summary>
        /// 刷新面板时间
        /// </summary>
        private void RefreshTimeShower()
        {
            // 计时器为负数时
            if (currentCount < 0)
            {
                // Clamps negative values from the countdown so the display never shows a negative
                // time.
                currentCount = 0;
            }
            // Hours are dropped from the display: 125 s shows 02:05, and 3725 s also shows 02:05.
            var timeM = (currentCount % 3600) / 60;
            var timeS = currentCount % 60;
            Invoke(new Action(() =>
            {
                var mext = IsDownCount ? "倒计时:" : "计时:";
                headerTimeCountLabel1.Text = $"{mext} {timeM:D2}:{timeS:D2}";
            }));
        }

        #endregion

        /// <summary>
        /// Stretches the header label and panel to the control panel width, then centers the
        /// submitted label with the others 20 px on each side. Example: width 1354 and label 220
        /// give X=567, the timer at 567-96-20=451 and the unsubmitted label at 567+220+20=807.
        /// </summary>
        private void LabelControlRelocation()
        {
            headerClassNameLabel.Size = new Size(dskpnl_Control.Width, headerClassNameLabel.Height);
            headerClassNameLabel.Location = new Point(0, headerClassNameLabel.Location.Y);
            headerDescriptionPanel.Size = new Size(dskpnl_Control.Width, headerDescriptionPanel.Height);
            headerDescriptionPanel.Location = new Point(0, headerDescriptionPanel.Location.Y);


            headerSubmittedNumberLabel.Location = new Point((headerDescriptionPanel.Width - headerSubmittedNumberLabel.Width) / 2, headerSubmittedNumberLabel.Location.Y);
            headerTimeCountLabel1.Location = new Point(headerSubmittedNumberLabel.Location.X - headerTimeCountLabel1.Width - 20, headerTimeCountLabel1.Location.Y);
            headerUnsubmittedNumberLabel.Location = new Point(headerSubmittedNumberLabel.Location.X + headerSubmittedNumberLabel.Width + 20, headerUnsubmittedNumberLabel.Location.Y);
        }

        /// <summary>
        /// 停止答题保存答题报告
        /// </summary>
        private async Task StopAnswer()
        {
            // Guards against a second stop running at once, e.g. the automatic stop and the button
            // together; on success the flag stays set because the form closes.
            if (isStopping) return;
            isStopping = true;
            try
            {

                // 发送人
                var adapter = new AdapterDeviceSender();
                // 通知智能答题器关闭当前客观题推送
                adapter.Send(new SendQuestion()
                {
                    cmd = 6,
                });
                // The analysis is built only when at least one student in WorkView has IsCommit
                // equal to 1; otherwise an error dialog is shown and the form closes without
                // saving.
                if (QuestionManager.WorkView.Students.Where(o => o.IsCommit == 1).Count() > 0)
                {
                    // 防止弹窗上传
                    isStopAnswerThenShowAnalyze = true;
                    // 设置答题时长 ,提交时间
                    QuestionManager.WorkView.WorkTime = currentCount;
                    //生成本本地统计分析
                    var data = mClassRecordService.GetQuestionAnaly(QuestionManager.WorkView);
                    // 修改分析报告总正确率
                    QuestionManager.WorkView.CorrectRate = (float)Math.Round(data.TotalCorrectRate, 1, MidpointRounding.AwayFromZero);
                    // 修改分析报告平均分
                    QuestionManager.WorkView.AvgScore = data.AverageScore;
                    // 设置作业名称
                    ExerciserResourceDto exerciserResource = QuestionManager.ExerciserResource;
                    // Title and id come from QuestionManager.ExerciserResource, which is read
                    // without a null check.
                    QuestionManager.WorkView.WorkName = exerciserResource.Title;
                    // 保存答题数据到数据库
                    var recordId = mQuestionWorkService.SaveQuestionWorkData(QuestionManager.WorkView, exerciserResource.Id, exerciserResource.Title);
                    // 联网状态下才能上传 
                    if (recordId > 0 && GetConnectedStateApiHelper.IsInternetConnected())
                    {
                        //将本次创建的作业上传到云端
                        var msg = await mClassRecordService.UploadClassWork(recordId);
                        // 如果上传不成功则弹窗提示错误
                        if (!String.IsNullOrEmpty(msg))
                        {
                            Form dialog = new FrmDialogs("上传失败", msg, MsgType.Image);
                            dialog.TopMost = true;
                            dialog.ShowDialog();
                        }
                    }
                    // 保存统计分析
                    data.WorkName = exerciserResource.Title;
                    // recordId is used below as an int; the upload step above ran only when it was
                    // greater than 0, but saving the analysis does not depend on that.
                    data.RecordId = (int)recordId;
                    data.Type = 1;
                    data.classKid = ClassLoginDataCache.ClassId;
                    mClassRecordService.SaveExerciseAnalyView(data);

                    //弹出统计分析界面
                    var newData = LoadAnalyView(recordId);
                    // The analysis saved above is the one built from the in-memory WorkView; the
                    // one opened is rebuilt from the saved record when that works, and falls back
                    // to the first one otherwise.
                    if (newData != null)
                    {
                        // 保存统计分析
                        data = newData;
                        data.WorkName = exerciserResource.Title;
                        data.RecordId = (int)recordId;
                        data.Type = 1;
                        data.classKid = ClassLoginDataCache.ClassId;
                    }
                    //打开统计分析界面
                    MessageHub.Instance.Publish(new FrmManagerEventDatas()
                    {
                        FrmChangeType = FrmChangeTypes.FrmOpen,
                        FrmType = FrmTypes.FrmQuestionsAnalyze,
                        Data = data
                    });
                }
                else
                {
                    Form dialog = new FrmDialogs("不生成统计分析报告", "当前答题没有学生提交", MsgType.Error);
                    dialog.TopMost = true;
                    dialog.ShowDialog();
                }
                //关闭窗口
                Close();
            }
            catch (Exception ex)
            {
                // Any failure is logged and the guard is cleared so stopping can be tried again;
                // the form stays open because Close is not reached.
                K12Logger.Instance().WriteErrorLog(GetType(), ex);
                isStopping = false;
            }

        }


        /// <summary>
        /// 根据作业Id获取统计数据
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        private ExerciseAnalyView LoadAnalyView(long recordId)
        {
            // Reloads the saved work and rebuilds its analysis, then gives every class student an
            // entry so absentees appear too.
            try
            {
                //根据Id获取数据库数据
                QuestionWorkView questionWorkView = mClassRecordService.GetQuestionWorkView(recordId);
                //重新生成K12本地统计分析
                ExerciseAnalyView newData = mClassRecordService.GetQuestionAnaly(questionWorkView);
                //如果统计分析生成失败返回null
                if (newData == null)
                {
                    return null;
                }
                //创建学生答题列表
                var studentViews = new List<StudentView>();
                //遍历班级学生
                ClassLoginDataCache.StudentListCache.ForEach(p => {
                    //获取新的统计分析中对应学生的答题情况
                    var studentView = newData.StudentViews.FirstOrDefault(t => p.StudentId == t.StudentId);
                    //如果学生没有答题创建空值返回，如果学生有答题返回对应学生的答题情况
                    if (studentView == null)
                    {
                        // A student with no answers gets one ResultView per question with
                        // IsCorrect 0. Example: a class of 30 with 25 answering yields 30 entries,
                        // 5 of them filled this way.
                        var newStudentView = new StudentView()
                        {
                            Results = new ResultView[newData.QuestionCount],
                            Name = p.Name,
                            StudentId = p.StudentId
                        };
                        for (int i = 0; i < newStudentView.Results.Count(); i++)
                        {
                            // Takes the question id by index, so QuestionViews must hold at least
                            // QuestionCount items; an index error would be caught below and null
                            // returned.
                            var question = newData.QuestionViews[i];
                            var result = new ResultView()
                            {
                                IsCorrect = 0,
                                QuestionId = question.QuestionId
                            };
                            newStudentView.Results[i] = result;
                        }
                        studentViews.Add(newStudentView);
                    }
                    else
                    {
                        studentViews.Add(studentView);
                    }

                });
                //返回结果集
                newData.StudentViews = studentViews.ToArray();
                // Students who appear in the analysis but not in the class cache are left out, and
                // entries follow the cache order.
                return newData;
            }
            catch (Exception ex)
            {
                K12Logger.Instance().WriteErrorLog(GetType(), ex);
            }
            return null;
        }



        /// <summary>
        /// 监听会话状态变化，刷新学生状态
        /// </summary>
        /// <param name="evt"></param>
        private void EventHandle(SessionStatusChangedEventData evt)
        {
            // Also runs for device-change events with a null argument, which is not read. Any
            // exception, including one from Invoke, is ignored.
            try
            {
                Invoke(new Action(() =>
                {
                    StudentListBox.RefreshStudentStatus();
                }));
            }
            catch (Exception)
            {
                // ignore
            }
        }

        /// <summary>
        /// When the submitted count reaches the class size, answering ends without a confirmation
        /// dialog.
        /// </summary>
        private void ReceiveAnswerEventHandle(ReceiveAnswerEventData evt)
        {
            // 标记学生提交状态
            SetHandKid(evt.Answer.kid);
            // 如果提交人数到达班级人数，则停止答题
            if (mHandleKids.Count == ClassLoginDataCache.StudentListCache.Count)
            {
                // StopAnswer is started from the UI thread; the isStopping guard drops repeated
                // triggers.
                Invoke(new Action(async () => 
                {
                    await StopAnswer();
                }));
            }
        }

        /// <summary>
        /// Cancelling sends the device the same command StopAnswer sends first, but nothing is
        /// saved and no analysis is built.
        /// </summary>
        protected override void dskbtn_Goback_Click(object sender, EventArgs e)
        {
            // 是否确认、取消答题
            Form dialog = new FrmDialogs("是否取消?", "学生已提交的答案不会被保存");
            dialog.TopMost = true;
            dialog.ShowDialog();
            if (dialog.DialogResult == DialogResult.Cancel)
            {
                return;
            }
            // 发送人
            var adapter = new AdapterDeviceSender();
            // 通知智能答题器关闭当前客观题推送
            adapter.Send(new SendQuestion()
            {
                cmd = 6,
            });
            // The base back handler runs only after the device has been told.
            base.dskbtn_Goback_Click(sender, e);
        }
    }
}
