/*
 * Shows a teacher's class records as a day-grouped, paged list, with one tab per class that
 * matches the logged-in grade and course. On load it builds the tabs and selects the first one.
 * When online, it also uploads the current class's records that are not yet uploaded. Selecting a
 * tab resets paging, syncs cloud records page by page when connected, then fills the flow panel
 * with page 1; scrolling near the bottom appends more pages. Clicking a record builds an
 * ExerciseAnalyView from local or cloud data and publishes it to open the analysis page, and
 * deleting a record reloads from page 1. The handlers share _pageIndex, lastTime, _tabClickVersion
 * and ForeignKeyIdCache.CurrentClassRoomId, so the order in which they set these values matters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.AppService.QuestionWork.Dto;
using DSkin.Controls;
using DSkin.DirectUI;
using System.Drawing;
using K12SmartLessonIClicker.AppService.ClassHome.Dto;
using Easy.MessageHub;
using K12SmartLessonIClicker.Strings;
using Newtonsoft.Json;
using K12SmartLessonIClicker.Web.CloudModels;
using Action = System.Action;
using K12SmartLessonIClicker.AppService.ClassRecord.Dto;
using K12SmartLessonIClicker.Forms.UserControls;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Common.Base;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Forms.ExtendMethod;

namespace K12SmartLessonIClicker.Forms.FrmPages
{
    /// <summary>
    /// Derives from FrmBase, which supplies the title bar settings assigned in OnLoad and the
    /// dskpnl_Control host panel filled by InitializeComponent.
    /// </summary>
    public class FrmClassRecord : FrmBase
    {
        #region 服务接口
        /// <summary>
        /// Supplies the class list for the tabs and the offline student data loaded before a local
        /// record's roster is built.
        /// </summary>
        readonly IClassHomeService _classHomeService;
        /// <summary>
        /// Handles record listing, upload, cloud sync, deletion and the building of analysis views.
        /// </summary>
        readonly IClassRecordService _classRecordService;
        #endregion

        #region 成员变量/常量
        /// <summary>
        /// Question-work view of the last clicked local record; it is only used as input to build
        /// AnalyView.
        /// </summary>
        QuestionWorkView WorkView;

        /// <summary>
        /// Analysis view built by the latest record click and published to the analysis page; each
        /// click replaces it.
        /// </summary>
        ExerciseAnalyView AnalyView;

        /// <summary>
        /// Next page to request, starting at 1. It is reset to 1 on a tab switch and after a
        /// delete, and LoadClassRecord advances it only when a page returns rows.
        /// </summary>
        int _pageIndex = 1;
        /// <summary>
        /// Rows per page. It is passed to every LoadClassRecord call, so pages 1, 2 and 3 cover
        /// records 1-10, 11-20 and 21-30.
        /// </summary>
        int _pageSize = 10;

        /// <summary>
        /// ClassTime of the record that produced the most recent date header. LoadClassRecord
        /// compares each record's day against it.
        /// </summary>
        DateTime lastTime;

        /// <summary>
        /// Raised on every tab click. A click that finishes its cloud sync after a newer click sees
        /// a different value and skips its reload. Example: tab A captures 1, tab B captures 2
        /// while A is still awaiting, so A compares 1 with 2 and does nothing.
        /// </summary>
        int _tabClickVersion = 0;
        #endregion

        #region 初始化窗体
        /// <summary>
        /// Both services come in through the constructor and are kept for the form's lifetime.
        /// </summary>
        public FrmClassRecord(IClassHomeService classHomeService, IClassRecordService classRecordService)
        {
            // Creates FlowClassRecord and the other controls, so it must run before the wheel
            // handler is attached below.
            InitializeComponent();
            _classHomeService = classHomeService;
            _classRecordService = classRecordService;
            // The designer wires only Scroll and the max event, so wheel scrolling is hooked here
            // to trigger paging too.
            this.FlowClassRecord.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.FlowClassRecord_MouseWheel);
        }
        /// <summary>
        /// The base title, back text and logo flag are set after the base load has run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.BaseTitle = "统计分析";
            this.BaseGobackInfo = "返回";
            this.IsShowTitleLogo = true;
        }
        #endregion

        #region     内部方法
        /// <summary>
        /// Sizes the form to the primary screen's working area, then lays out the content panel
        /// against that size.
        /// </summary>
        private void FrmClassRecord_Load(object sender, EventArgs e)
        {
            this.Width = Screen.PrimaryScreen.WorkingArea.Width;
            this.Height = Screen.PrimaryScreen.WorkingArea.Height;
            FlowLayoutPanelHelper.SetPanelScrollBarStyle(FlowClassRecord);
            FlowClassRecord.VScrollBar.Visible = true;
            // Centres the content panel horizontally on the working area.
            dskpnl_content.Location = new Point((this.Width - dskpnl_content.Width) / 2, 20);
            // The content panel is 160 pixels shorter than the form, starting 20 pixels from the
            // top.
            dskpnl_content.Height = this.Height - 160;
            // Must run before UploadRecord. Clicking the first tab here sets the current class id
            // that the upload reads.
            LoadClassItem();

            // When offline the upload is skipped; the tab click still loads local records.
            if (K12SmartLessonIClicker.Common.Base.Common.GetConnectedStateApiHelper.IsInternetConnected())
            {
                //同步作业记录
                UploadRecord();
            }
        }

        /// <summary>
        /// 上传作业记录
        /// </summary>
        private async void UploadRecord()
        {
            try
            {
                // Uses the class id set by the first tab click during LoadClassItem. Each record
                // is uploaded by its own awaited call, one after another, with a 100 ms pause
                // between them.
                List<ClassRecordDto> data = _classRecordService.GetUnUploadClassRecordList((int)ForeignKeyIdCache.CurrentClassRoomId);
                if (data.Count() > 0)
                {
                    foreach (var item in data)
                    {
                        // 结果
                        await _classRecordService.UploadClassWork(item.ClassRecordId);
                        System.Threading.Thread.Sleep(100);
                    }
                }
            }
            catch (Exception ex)
            {
                // The loop sits inside the try, so the first failing upload stops the remaining
                // ones; the error is only logged.
                K12Logger.Instance().WriteErrorLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// Adds one tab per matching class, shows the scroll arrows when there are many classes,
        /// and then selects the first tab.
        /// </summary>
        private void LoadClassItem()
        {
            // Only classes matching the logged-in grade and course are shown.
            IEnumerable<TeacherClassDto> classdata = _classHomeService.GetClassListByFkId().Where(o => o.GradeId == ClassLoginDataCache.GradeId && o.CourseId == ClassLoginDataCache.CourseId);

            foreach (var item in classdata)
            {
                // Name holds the class Id as text, which the handlers parse back with int.Parse.
                // Tag holds the whole DTO, which supplies ClassId and CourseId for the cloud sync.
                DSkinTabItem skinTabItem = new DSkinTabItem()
                {
                    Text = item.GradeName + " " + item.ClassName,
                    AutoSize = true,
                    IsPureColor = true,
                    Font = new Font("微软雅黑", 13.5f),
                    ForeColor = Color.FromArgb(51, 51, 51),
                    Height = 50,
                    Margin = new Padding(0, 5, 35, 0),
                    Name = item.Id.ToString(),
                    Tag = item
                };
                // Every tab shares one click handler, which tells the tabs apart by sender.
                skinTabItem.MouseClick += this.Item_MouseClick;
                this.dskTBClass.Items.Add(skinTabItem);
            }

            // The scroll arrows appear only when there are more than five classes.
            if (classdata.Count() > 5)
            {
                this.dskbtnLeft.Visible = true;
                this.dskbtnRight.Visible = true;
            }

            // The type check skips any tab bar item that is not a DSkinTabItem.
            foreach (var item in this.dskTBClass.Items)
            {
                if (item is DSkinTabItem)
                {
                    // Only the first class tab is loaded, and it is then marked selected through
                    // the click handler. The handler ignores its event argument, so null is
                    // passed.
                    LoadClassRecord(int.Parse(((DSkinTabItem)item).Name), _pageIndex, _pageSize);
                    this.Item_MouseClick(item, null);
                    break;
                }
            }
        }

        /// <summary>
        /// Selects a class tab: it restyles the tabs, records the class id, clears the list, and
        /// then loads records either after a cloud sync or straight from local storage.
        /// </summary>
        private async void Item_MouseClick(object sender, DuiMouseEventArgs e)
        {
            // All tabs are reset to the unselected look first, so only the clicked tab keeps the
            // blue text and bottom border.
            this.CancelTabItemStyle();
            DSkinTabItem item = sender as DSkinTabItem;
            item.ForeColor = System.Drawing.Color.FromArgb(0, 122, 255);
            item.Borders.BottomColor = System.Drawing.Color.FromArgb(0, 122, 255);
            item.Borders.BottomWidth = 4;

            // The class id is set before the first await. UploadRecord, started right after
            // LoadClassItem in Load, reads it to pick the class.
            ForeignKeyIdCache.CurrentClassRoomId = int.Parse(item.Name);

            // Resets paging and clears rows so the new class starts at page 1 with fresh date
            // headers.
            int clickVersion = ++_tabClickVersion;
            _pageIndex = 1;
            this.FlowClassRecord.Controls.Clear();

            // The tab's DTO gives the class and course ids for the cloud request.
            TeacherClassDto datas = item.Tag as TeacherClassDto;

            if (K12SmartLessonIClicker.Common.Base.Common.GetConnectedStateApiHelper.IsInternetConnected())
            {
                int requestIndex = 0;
                //获取云课堂记录
                bool isRequestCloudData = false;
                // requestIndex starts at 0, so the loop always runs at least once. Each call
                // returns the next index to ask for, and -1 ends the loop. The list is therefore
                // always reloaded after syncing.
                while (requestIndex != -1)
                {
                    // Each call receives the previous call's return value as its start index.
                    requestIndex = await _classRecordService.GetCloudRecord(datas.ClassId, datas.CourseId, 1, requestIndex, 10);
                    isRequestCloudData = true;
                    System.Threading.Thread.Sleep(100);
                }
                // The reload runs only if no newer tab click happened during the awaits.
                if (isRequestCloudData && clickVersion == _tabClickVersion)
                {
                    LoadClassRecord(int.Parse(item.Name), _pageIndex, _pageSize);
                }
            }
            else
            {
                // Offline path: records come from local storage only, and any exception is logged
                // instead of thrown.
                try
                {
                    LoadClassRecord(int.Parse(item.Name), _pageIndex, _pageSize);
                }
                catch (Exception ex)
                {
                    K12Logger.Instance().WriteErrorLog(this.GetType(), ex);
                }
            }
        }
        /// <summary>
        /// Appends one page of records to the list. A date header is inserted whenever a record's
        /// calendar day differs from the last header's day. lastTime carries over between pages, so
        /// a day split across two pages gets only one header. Sorting is done within the page only.
        /// </summary>
        private void LoadClassRecord(int classKId, int pageIndex, int pageSize)
        {
            if (pageIndex == 1)
            {
                // new DateTime() is year 1, which never matches a real class day, so the first
                // record of page 1 always gets a header.
                lastTime = new DateTime();
            }

            // Records are ordered newest first, but only within the returned page.
            List<RecordDto> data = _classRecordService.GetAllClassRecord(classKId, pageIndex, pageSize).OrderByDescending(o => o.ClassTime).ToList();

            if (data.Count() > 0)
            {
                this.btnDelRecord.Visible = true;
                this.FlowClassRecord.BackgroundImage = null;
                // The page index advances only when rows came back. Scrolling past the end
                // therefore asks for the same page again instead of skipping ahead.
                _pageIndex++;
            }
            else if (data.Count() == 0 && _pageIndex == 1)
            {
                this.btnDelRecord.Visible = false;
                this.FlowClassRecord.BackgroundImage = K12SmartLessonIClicker.Forms.Properties.Resources.default_resource;
            }

            DateTime nowDateTime = DateTime.Now;
            DateTime tempDateTime = nowDateTime.AddDays(1);
            foreach (var item in data)
            {
                nowDateTime = item.ClassTime;
                nowDateTime = nowDateTime.Date;

                tempDateTime = lastTime.Date;
                // Only calendar days are compared. Example: records at 15:00 and 09:00 on the same
                // day share one header, and a record from the previous day then adds a new one.
                if (nowDateTime.CompareTo(tempDateTime) != 0)
                {
                    // Set only when a header is added. Later records on the same day compare
                    // against this value and add no header.
                    lastTime = item.ClassTime;
                    // The header text is a relative day from DateTimeHelper, compared against now,
                    // followed by the weekday name. Its Tag holds the yyyyMMdd day key.
                    DSkinLabel dlb = new DSkinLabel()
                    {
                        Text = DateTimeHelper.DateCumpute(item.ClassTime, DateTime.Now) + "  " + DateTimeHelper.GetWeekNameOfDay(item.ClassTime),
                        AutoSize = false,
                        Width = 892,
                        Height = 30,
                        TextAlign = ContentAlignment.MiddleLeft,
                        Font = new Font("微软雅黑", 13.5f),
                        ForeColor = Color.FromArgb(51, 51, 51),
                        BackColor = Color.White,
                        Margin = new Padding(0, 20, 0, 0),
                        Tag = item.ClassTime.ToString("yyyyMMdd")
                    };
                    this.FlowClassRecord.Controls.Add(dlb);
                }

                // One row control per record, filled from the DTO.
                var ctrlClassRecord = new CtrlClassRecord();
                ctrlClassRecord.SetCtrlContent(item);
                // New rows join delete mode if it is already on. The button text is the only place
                // that mode is stored.
                ctrlClassRecord.IsDel = this.btnDelRecord.Text == "取消" ? true : false;
                ctrlClassRecord.CtrlClassRecordClick += Record_CtrlClassRecordClick;
                ctrlClassRecord.CtrlClassRecordDelete += Record_CtrlClassRecordDelete;
                // Same day key as the date header's Tag, so a row and its header can be matched.
                ctrlClassRecord.Tag = item.ClassTime.ToString("yyyyMMdd");
                // The class id and exercise id are stored on the row for its click and delete
                // handlers.
                ctrlClassRecord.ClassKid = classKId;
                ctrlClassRecord.ExeciseId = item.ExciseId;
                this.FlowClassRecord.Controls.Add(ctrlClassRecord);
            }

            // Repaints the panel after rows are added so the new content and background change
            // show.
            this.FlowClassRecord.Invalidate();
        }

        /// <summary>
        /// 删除事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Record_CtrlClassRecordDelete(object sender, EventArgs e)
        {
            // The row that raised the event supplies the record id and type.
            var recordcontrol = sender as CtrlClassRecord;

            // ShowDialog blocks until the user answers; nothing is deleted unless OK is chosen.
            Form dialog = new FrmDialogs("确定要删除本组统计么？", "删除后将不可恢复", MsgType.IsOk);
            dialog.TopMost = true;
            dialog.ShowDialog();
            if (dialog.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Type 0 marks a cloud record and any other type a local one. Each kind is removed
                // through its own service call.
                if (recordcontrol.Type == 0)
                {
                    _classRecordService.DeleteCloudRecord(recordcontrol.ClassRecordId);
                }
                else
                {
                    _classRecordService.DeleteClassRecord(recordcontrol.ClassRecordId);
                }
                // Reloads from page 1, which also resets lastTime so the date headers are rebuilt.
                _pageIndex = 1;
                this.FlowClassRecord.Controls.Clear();
                LoadClassRecord((int)ForeignKeyIdCache.CurrentClassRoomId, _pageIndex, _pageSize);
            }
        }

        /// <summary>
        /// Builds the analysis view for a record. Type 1 uses local data. Any other type fetches
        /// cloud details and maps them into the same view. The view is then published to open the
        /// analysis page.
        /// </summary>
        private async void Record_CtrlClassRecordClick(object sender, EventArgs e)
        {
            var recordcontrol = sender as CtrlClassRecord;

            if (recordcontrol.Type == 1)
            {
                // The question-work view is loaded first because GetQuestionAnaly builds the
                // analysis from it.
                WorkView = _classRecordService.GetQuestionWorkView(recordcontrol.ClassRecordId);

                AnalyView = _classRecordService.GetQuestionAnaly(WorkView);
                AnalyView.RecordId = (int)recordcontrol.ClassRecordId;
                // The current class is switched to the record's class before the student data call
                // and roster loop below.
                ForeignKeyIdCache.CurrentClassRoomId = recordcontrol.ClassKid;
                _classHomeService.GetStudentDataByOffline();

                List<StudentView> studentViews = new List<StudentView>();

                // The student order follows the class roster. Students without an answer sheet get
                // one row per question with IsCorrect 0. This relies on QuestionViews holding at
                // least QuestionCount entries.
                ClassLoginDataCache.StudentListCache.ForEach(p =>
                {
                    StudentView studentView = AnalyView.StudentViews.FirstOrDefault(t => p.StudentId == t.StudentId);
                    if (studentView != null)
                    {
                        studentViews.Add(studentView);
                    }
                    else
                    {
                        StudentView caseView = new StudentView();
                        caseView.Results = new ResultView[AnalyView.QuestionCount];
                        caseView.Name = p.Name;
                        caseView.StudentId = p.StudentId;
                        caseView.Results = new ResultView[AnalyView.QuestionCount];

                        for (int answerIndex = 0; answerIndex < caseView.Results.Count(); answerIndex++)
                        {
                            QuestionView question = AnalyView.QuestionViews[answerIndex];

                            ResultView result = new ResultView();
                            result.IsCorrect = 0;
                            result.QuestionId = question.QuestionId;
                            caseView.Results[answerIndex] = result;
                        }
                        studentViews.Add(caseView);
                    }
                });

                // The result follows roster order. Students in the analysis who are not on the
                // roster are dropped, because only roster entries are added.
                AnalyView.StudentViews = studentViews.ToArray();
                AnalyView.Type = 1;//本地

            }
            else
            {
                //获取详情信息
                bool isSuccess = await _classRecordService.GetClodRecordDetails(ClassLoginDataCache.ClassId, (int)recordcontrol.ClassRecordId);

                if (isSuccess)
                {
                    // The stored record JSON is read after the detail fetch and used as the base
                    // of the view.
                    RecordReportDto cloudReportInfo = _classRecordService.GetCloudClassRecordInfo((int)recordcontrol.ClassRecordId);
                    if (cloudReportInfo != null)
                    {
                        AnalyView = JsonConvert.DeserializeObject<ExerciseAnalyView>(cloudReportInfo.RecordJson);

                        // Per-student answers for the record. An empty list ends at the no-data
                        // dialog before any view is published.
                        CloudExerciseStudentDetailDataModel modle = await _classRecordService.GetExerciseStudentDetail((int)recordcontrol.ClassRecordId);

                        if (modle == null || modle.list.Count == 0)
                        {
                            ShowNoData();
                            return;
                        }

                        // One StudentView per cloud student, in the order the cloud returns them.
                        AnalyView.StudentViews = new StudentView[modle.list.Count];
                        for (int listIndex = 0; listIndex < modle.list.Count; listIndex++)
                        {
                            var item = modle.list[listIndex];

                            StudentView studentView = new StudentView();
                            studentView.Name = item.student_name;
                            studentView.StudentId = item.student_id;
                            // Each student's result array is sized by that student's own question
                            // count.
                            studentView.Results = new ResultView[item.questions.Count];
                            for (int questionIndex = 0; questionIndex < item.questions.Count; questionIndex++)
                            {
                                var question = item.questions[questionIndex];
                                var result = question.judge;
                                // Cloud judge codes are folded into the local codes: 0 and 2
                                // become 0, 1 stays 1, and 3 becomes 2. Any other value is kept
                                // unchanged.
                                switch (result)
                                {
                                    case 0:
                                    case 2:
                                        result = 0;
                                        break;
                                    case 1:
                                        result = 1;
                                        break;
                                    case 3:
                                        result = 2;
                                        break;
                                    default:
                                        break;
                                }
                                ResultView resultView = new ResultView();
                                resultView.IsCorrect = result;
                                resultView.QuestionId = question.question_item_id;
                                studentView.Results[questionIndex] = resultView;
                            }
                            AnalyView.StudentViews[listIndex] = studentView;
                        }

                        // The question columns come from the first student's list. Every student's
                        // questions must share its order and length, because the loop above
                        // indexes them by the same position.
                        var questions = modle.list.FirstOrDefault().questions;

                        // One QuestionView per question of the first student, built in the same
                        // order.
                        AnalyView.QuestionViews = new QuestionView[questions.Count];
                        for (int questionIndex = 0; questionIndex < questions.Count; questionIndex++)
                        {
                            CloudExerciseStudentDetailDataQuestionModel item = questions[questionIndex];

                            // Partial-credit score for this question. The first student's score is
                            // used if it lies strictly between 0 and full_score. Otherwise the
                            // remaining students are searched and the first such score wins; it
                            // stays 0 if none is found. Example: full 4, scores 4, 0, 2 give 2.
                            float missingScore = item.score;

                            // A score of 0 or a full score is not a partial score, so the other
                            // students are searched instead.
                            if (missingScore <= 0 || missingScore >= item.full_score)
                            {
                                missingScore = 0;
                                // Starts at 1 because the first student's score was already
                                // checked above.
                                for (int listIndex = 1; listIndex < modle.list.Count; listIndex++)
                                {
                                    var user = modle.list[listIndex].questions[questionIndex];
                                    if (user.score > 0 && user.score < item.full_score)
                                    {
                                        missingScore = user.score;
                                        break;
                                    }
                                }
                            }

                            // The question view takes its number, id, full score, big-question
                            // number and type from the first student's entry. The partial score
                            // found above is stored with it.
                            QuestionView questionView = new QuestionView();
                            questionView.Number = item.number;
                            questionView.QuestionId = item.question_item_id;
                            questionView.Score = item.full_score;
                            questionView.BigNum = Convert.ToInt32(item.question_num);
                            questionView.Type = item.type;
                            questionView.MissingScore = missingScore;
                            AnalyView.QuestionViews[questionIndex] = questionView;
                        }
                        // Type 0 marks the published view as coming from the cloud.
                        AnalyView.RecordId = (int)recordcontrol.ClassRecordId;
                        AnalyView.Type = 0;//云端
                    }
                    else
                    {
                        ShowNoData();
                        return;
                    }
                }
                else
                {
                    // Returns before publishing, so the analysis page is not opened when the
                    // detail request fails.
                    ShowNoData();
                    return;
                }
            }

            // Set for both local and cloud records before the analysis page receives the view.
            AnalyView.classKid = recordcontrol.ClassKid;

            // Opens the per-question analysis page through the message hub. The view is passed as
            // the event data.
            MessageHub.Instance.Publish(new FrmManagerEventDatas() { FrmChangeType = FrmChangeTypes.FrmOpen, FrmType = FrmTypes.FrmQuestionsAnalyze, Data = AnalyView });
            return;
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// Tells the teacher that the cloud has no analysis for the record.
        /// </summary>
        private void ShowNoData()
        {
            // Modal tip dialog, kept on top; it blocks until closed.
            Form dialog = new FrmDialogs("暂无数据", "", MsgType.IsTip);
            dialog.TopMost = true;
            dialog.ShowDialog();
        }

        /// <summary>
        /// Restores the unselected look (grey text, no bottom border) on every tab item.
        /// </summary>
        private void CancelTabItemStyle()
        {
            foreach (var item in this.dskTBClass.Items)
            {
                if (item.GetType() == typeof(DSkinTabItem))
                {
                    ((DSkinTabItem)item).ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
                    ((DSkinTabItem)item).Borders.BottomColor = System.Drawing.Color.Transparent;
                    ((DSkinTabItem)item).Borders.BottomWidth = 0;
                }
            }
        }
        /// <summary>
        /// Tells the form manager this page closed.
        /// </summary>
        private void FrmClassRecord_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Publishing the close event lets the form manager track that this page is gone.
            MessageHub.Instance.Publish(new FrmManagerEventDatas() { FrmChangeType = FrmChangeTypes.FrmClose, FrmType = FrmTypes.FrmClassRecord });
        }

        /// <summary>
        /// Scrolls the tab strip by moving ListTop 150 further negative each click, with no lower
        /// limit.
        /// </summary>
        private void dskbtnRight_Click(object sender, EventArgs e)
        {
            this.dskTBClass.ListTop -= 150;
        }

        private void dskbtnLeft_Click(object sender, EventArgs e)
        {
            // ListTop is a non-positive offset. Each click moves it back 150 and clamps it at 0,
            // so -200 becomes -50 and -100 becomes 0.
            if (this.dskTBClass.ListTop < 0)
            {
                this.dskTBClass.ListTop += 150;
                if (this.dskTBClass.ListTop > 0)
                {
                    this.dskTBClass.ListTop = 0;
                }
            }
            else
            {
                this.dskTBClass.ListTop = 0;
            }
        }

        /// <summary>
        /// Toggles delete mode and pushes the new flag to every row already in the list.
        /// </summary>
        private void btnDelRecord_Click(object sender, EventArgs e)
        {
            bool IsDel = false;
            // The button text holds the delete-mode state. "删除" means off and "取消" means on.
            if (this.btnDelRecord.Text == "删除")
            {
                IsDel = true;
                this.btnDelRecord.Text = "取消";
            }
            else
            {
                IsDel = false;
                this.btnDelRecord.Text = "删除";
            }

            // Only record rows get the flag. Date header labels are skipped by the exact type
            // check.
            foreach (var item in this.FlowClassRecord.Controls)
            {
                if (item.GetType() == typeof(CtrlClassRecord))
                {
                    ((CtrlClassRecord)item).IsDel = IsDel;
                }
            }
        }

        /// <summary>
        /// Appends the next page for the current class, using _pageIndex as LoadClassRecord last
        /// left it.
        /// </summary>
        private void FlowClassRecord_OnCtrlScrollMaxEvent()
        {
            LoadClassRecord((int)ForeignKeyIdCache.CurrentClassRoomId, _pageIndex, _pageSize);
        }

        /// <summary>
        /// Wheel events on the flow panel share the same near-bottom test as the scroll bar.
        /// </summary>
        private void FlowClassRecord_MouseWheel(object sender, MouseEventArgs e)
        {
            // Within 10 of the scrollbar maximum, the next page is loaded. The wheel, scroll bar
            // and the panel's own max event all lead here.
            if (this.FlowClassRecord.VScrollBar.Value >= this.FlowClassRecord.VScrollBar.Maximum - 10)
            {
                FlowClassRecord_OnCtrlScrollMaxEvent();
            }
        }
        /// <summary>
        /// Scroll bar movement near the end loads another page, the same as the wheel.
        /// </summary>
        private void FlowClassRecord_Scroll(object sender, ScrollEventArgs e)
        {
            if (this.FlowClassRecord.VScrollBar.Value >= this.FlowClassRecord.VScrollBar.Maximum - 10)
            {
                FlowClassRecord_OnCtrlScrollMaxEvent();
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer container along with the base form.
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
        /// Builds the layout. The content panel holds the tab bar and delete button on top and the
        /// record flow panel filling the rest. The two scroll arrows stay hidden until
        /// LoadClassItem shows them. The form starts maximised.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmClassRecord));
            this.dskpnl_content = new DSkin.Controls.DSkinPanel();
            this.dskbtnRight = new DSkin.Controls.DSkinButton();
            this.dSkinPanel2 = new DSkin.Controls.DSkinPanel();
            this.FlowClassRecord = new K12SmartLessonIClicker.Forms.UserControls.CtrlFlowLayout();
            this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
            this.dskTBClass = new DSkin.Controls.DSkinTabBar();
            this.btnDelRecord = new DSkin.Controls.DSkinButton();
            this.dskbtnLeft = new DSkin.Controls.DSkinButton();
            this.dskpnl_Control.SuspendLayout();
            this.dskpnl_content.SuspendLayout();
            this.dSkinPanel2.SuspendLayout();
            this.dSkinPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dskpnl_Control
            // 
            this.dskpnl_Control.Controls.Add(this.dskpnl_content);
            this.dskpnl_Control.Location = new System.Drawing.Point(0, 120);
            this.dskpnl_Control.Size = new System.Drawing.Size(1589, 907);
            // 
            // dskpnl_content
            // 
            this.dskpnl_content.BackColor = System.Drawing.Color.White;
            this.dskpnl_content.Controls.Add(this.dskbtnRight);
            this.dskpnl_content.Controls.Add(this.dSkinPanel2);
            this.dskpnl_content.Controls.Add(this.dSkinPanel1);
            this.dskpnl_content.Controls.Add(this.dskbtnLeft);
            this.dskpnl_content.Location = new System.Drawing.Point(49, 20);
            this.dskpnl_content.Name = "dskpnl_content";
            this.dskpnl_content.Padding = new System.Windows.Forms.Padding(33);
            this.dskpnl_content.RightBottom = ((System.Drawing.Image)(resources.GetObject("dskpnl_content.RightBottom")));
            this.dskpnl_content.Size = new System.Drawing.Size(988, 822);
            this.dskpnl_content.TabIndex = 0;
            this.dskpnl_content.Text = "dSkinPanel2";
            // 
            // dskbtnRight
            // 
            this.dskbtnRight.AdaptImage = true;
            this.dskbtnRight.BaseColor = System.Drawing.Color.White;
            this.dskbtnRight.ButtonBorderColor = System.Drawing.Color.Gray;
            this.dskbtnRight.ButtonBorderWidth = 0;
            this.dskbtnRight.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtnRight.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dskbtnRight.HoverColor = System.Drawing.Color.Empty;
            this.dskbtnRight.HoverImage = null;
            this.dskbtnRight.IsPureColor = true;
            this.dskbtnRight.Location = new System.Drawing.Point(929, 33);
            this.dskbtnRight.Name = "dskbtnRight";
            this.dskbtnRight.NormalImage = null;
            this.dskbtnRight.PressColor = System.Drawing.Color.Empty;
            this.dskbtnRight.PressedImage = null;
            this.dskbtnRight.Radius = 10;
            this.dskbtnRight.ShowButtonBorder = true;
            this.dskbtnRight.Size = new System.Drawing.Size(20, 55);
            this.dskbtnRight.TabIndex = 4;
            this.dskbtnRight.Text = ">";
            this.dskbtnRight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtnRight.TextPadding = 0;
            this.dskbtnRight.Visible = false;
            this.dskbtnRight.Click += new System.EventHandler(this.dskbtnRight_Click);
            // 
            // dSkinPanel2
            // 
            this.dSkinPanel2.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel2.Controls.Add(this.FlowClassRecord);
            this.dSkinPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinPanel2.Location = new System.Drawing.Point(33, 123);
            this.dSkinPanel2.Name = "dSkinPanel2";
            this.dSkinPanel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel2.RightBottom")));
            this.dSkinPanel2.Size = new System.Drawing.Size(922, 666);
            this.dSkinPanel2.TabIndex = 7;
            this.dSkinPanel2.Text = "dSkinPanel2";
            // 
            // FlowClassRecord
            // 
            this.FlowClassRecord.AutoScroll = true;
            this.FlowClassRecord.BackColor = System.Drawing.Color.Transparent;
            this.FlowClassRecord.BackgroundImage = global::K12SmartLessonIClicker.Forms.Properties.Resources.default_resource;
            this.FlowClassRecord.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.FlowClassRecord.BitmapCache = false;
            this.FlowClassRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FlowClassRecord.Location = new System.Drawing.Point(0, 0);
            this.FlowClassRecord.Margin = new System.Windows.Forms.Padding(0);
            this.FlowClassRecord.Name = "FlowClassRecord";
            this.FlowClassRecord.RightBottom = ((System.Drawing.Image)(resources.GetObject("FlowClassRecord.RightBottom")));
            this.FlowClassRecord.Size = new System.Drawing.Size(922, 666);
            this.FlowClassRecord.TabIndex = 3;
            this.FlowClassRecord.OnCtrlScrollMaxEvent += new System.Action(this.FlowClassRecord_OnCtrlScrollMaxEvent);
            this.FlowClassRecord.Scroll += new System.Windows.Forms.ScrollEventHandler(this.FlowClassRecord_Scroll);
            // 
            // dSkinPanel1
            // 
            this.dSkinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel1.Controls.Add(this.dskTBClass);
            this.dSkinPanel1.Controls.Add(this.btnDelRecord);
            this.dSkinPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dSkinPanel1.Location = new System.Drawing.Point(33, 33);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel1.RightBottom")));
            this.dSkinPanel1.Size = new System.Drawing.Size(922, 90);
            this.dSkinPanel1.TabIndex = 6;
            this.dSkinPanel1.Text = "dSkinPanel1";
            // 
            // dskTBClass
            // 
            this.dskTBClass.BackColor = System.Drawing.Color.White;
            this.dskTBClass.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.dskTBClass.EnabledLayoutContent = true;
            this.dskTBClass.Font = new System.Drawing.Font("Microsoft Sans Serif", 22F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dskTBClass.Location = new System.Drawing.Point(0, 0);
            this.dskTBClass.Margin = new System.Windows.Forms.Padding(3, 3, 3, 25);
            this.dskTBClass.Name = "dskTBClass";
            this.dskTBClass.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dskTBClass.Size = new System.Drawing.Size(899, 55);
            this.dskTBClass.TabIndex = 2;
            this.dskTBClass.Text = "dSkinTabBar1";
            // 
            // btnDelRecord
            // 
            this.btnDelRecord.AdaptImage = true;
            this.btnDelRecord.BaseColor = System.Drawing.Color.White;
            this.btnDelRecord.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(255)))));
            this.btnDelRecord.ButtonBorderWidth = 1;
            this.btnDelRecord.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDelRecord.Font = new System.Drawing.Font("微软雅黑", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnDelRecord.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(255)))));
            this.btnDelRecord.HoverColor = System.Drawing.Color.Empty;
            this.btnDelRecord.HoverImage = null;
            this.btnDelRecord.IsPureColor = true;
            this.btnDelRecord.Location = new System.Drawing.Point(819, 63);
            this.btnDelRecord.Name = "btnDelRecord";
            this.btnDelRecord.NormalImage = null;
            this.btnDelRecord.PressColor = System.Drawing.Color.Empty;
            this.btnDelRecord.PressedImage = null;
            this.btnDelRecord.Radius = 5;
            this.btnDelRecord.ShowButtonBorder = true;
            this.btnDelRecord.Size = new System.Drawing.Size(77, 24);
            this.btnDelRecord.TabIndex = 0;
            this.btnDelRecord.Text = "删除";
            this.btnDelRecord.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelRecord.TextPadding = 0;
            this.btnDelRecord.Click += new System.EventHandler(this.btnDelRecord_Click);
            // 
            // dskbtnLeft
            // 
            this.dskbtnLeft.AdaptImage = true;
            this.dskbtnLeft.BaseColor = System.Drawing.Color.White;
            this.dskbtnLeft.ButtonBorderColor = System.Drawing.Color.Gray;
            this.dskbtnLeft.ButtonBorderWidth = 0;
            this.dskbtnLeft.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dskbtnLeft.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dskbtnLeft.HoverColor = System.Drawing.Color.Empty;
            this.dskbtnLeft.HoverImage = null;
            this.dskbtnLeft.IsPureColor = true;
            this.dskbtnLeft.Location = new System.Drawing.Point(16, 33);
            this.dskbtnLeft.Name = "dskbtnLeft";
            this.dskbtnLeft.NormalImage = null;
            this.dskbtnLeft.PressColor = System.Drawing.Color.Empty;
            this.dskbtnLeft.PressedImage = null;
            this.dskbtnLeft.Radius = 10;
            this.dskbtnLeft.ShowButtonBorder = true;
            this.dskbtnLeft.Size = new System.Drawing.Size(20, 55);
            this.dskbtnLeft.TabIndex = 5;
            this.dskbtnLeft.Text = "<";
            this.dskbtnLeft.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dskbtnLeft.TextPadding = 0;
            this.dskbtnLeft.Visible = false;
            this.dskbtnLeft.Click += new System.EventHandler(this.dskbtnLeft_Click);
            // 
            // FrmClassRecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanResize = false;
            this.ClientSize = new System.Drawing.Size(1597, 1039);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmClassRecord";
            this.ShowIcon = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmClassRecord_FormClosing);
            this.Load += new System.EventHandler(this.FrmClassRecord_Load);
            this.dskpnl_Control.ResumeLayout(false);
            this.dskpnl_content.ResumeLayout(false);
            this.dSkinPanel2.ResumeLayout(false);
            this.dSkinPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region 组件变量
        /// <summary>
        /// Designer container; Dispose releases it when set.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DSkinPanel dskpnl_content;
        private static readonly object _lock = new object();
        private DSkinTabBar dskTBClass;
        /// <summary>
        /// Record list panel. Besides Scroll, it raises OnCtrlScrollMaxEvent, which is wired to the
        /// page loader.
        /// </summary>
        private CtrlFlowLayout FlowClassRecord;
        private DSkin.Controls.DSkinButton dskbtnRight;
        private DSkin.Controls.DSkinButton dskbtnLeft;
        private DSkin.Controls.DSkinButton btnDelRecord;
        private DSkinPanel dSkinPanel1;
        private DSkinPanel dSkinPanel2;

        #endregion
    }
}
