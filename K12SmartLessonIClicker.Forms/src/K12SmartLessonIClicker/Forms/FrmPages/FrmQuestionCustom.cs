/*
 * Builds a practice exercise out of up to ten question blocks, each a CtrlAddQuestionType added to
 * FlowQuestionTypeList as a choice or judge group. Adding, deleting or changing a block calls
 * RefreshLibraryPackageList, which sorts the blocks by BNum and checks them. It then rebuilds the
 * shared LibraryPackageDto in data with consecutive question numbers, updates the title label and
 * reloads CustomQuestionGroup from that package. Saving checks the titles, copies each answer from
 * CustomQuestionGroup into data by matching question number, and passes the package to the
 * question service. Errors published on the event bus are queued in errorList by EventHandle and
 * shown as dialogs after the next refresh. The form subscribes to the bus in OnLoad and
 * unsubscribes in FormClosing.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using Easy.MessageHub;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.Common;
using K12SmartLessonIClicker.Common.Base;
using K12AdapterLibrary.EventBus;
using K12SmartLessonIClicker.Forms.Events;
using K12SmartLessonIClicker.Forms.ExtendMethod;
using K12SmartLessonIClicker.Forms.Manager;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Forms.Properties;
using K12SmartLessonIClicker.Forms.UserControls;
using K12SmartLessonIClicker.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.FrmPages
{
    public partial class FrmQuestionCustom : FrmBase, IEventHandler<CreateQuestionErrorEventModel>
    {
        /// <summary>
        /// Tells RefreshLibraryPackageList what triggered it. Only AddChoice and AddJudge make it
        /// call LoadQuestionGroupOptionByPrevious instead of LoadQuestionGroup, and only
        /// StartQuestionNo can queue the start-number error; the other values behave alike.
        /// </summary>
        private enum RefreshLibrarySource
        {
            /// <summary>
            /// 添加判断题
            /// </summary>
            AddJudge,
            /// <summary>
            /// 添加选择题
            /// </summary>
            AddChoice,
            /// <summary>
            /// 删除题目
            /// </summary>
            DeleteQuestion,
            /// <summary>
            /// 赋分
            /// </summary>
            Score,
            /// <summary>
            /// 更改题号
            /// </summary>
            StartQuestionNo,
            /// <summary>
            /// 其他
            /// </summary>
            Other
        }
        /// <summary>
        /// Used only when saving, to send the finished package.
        /// </summary>
        private readonly IQuestionService _workService;

        /// <summary>
        /// The package being built. RefreshLibraryPackageList replaces its group list on each run,
        /// RefreshTitle and RefreshChildrenTitle change it in place, and the Save click writes
        /// answers, title and share flag into it before sending.
        /// </summary>
        private LibraryPackageDto data = new LibraryPackageDto();

        /// <summary>
        /// Start number given to every new block. It is only reset to 1 and never raised, so each
        /// new block starts at 1 and the refresh moves it past the previous block.
        /// </summary>
        private int QuestionStartNumber = 1;
        /// <summary>
        /// 大题加1
        /// </summary>
        private int CtrlQuestionInfoIndex = 0;

        private long _exerciseId = 0;

        /// <summary>
        /// Set when an empty or too-long exercise title has been warned about, and cleared on every
        /// key press. Until the user types again, further failed checks just refocus the box
        /// instead of showing the dialog again.
        /// </summary>
        private bool isTitleInputWarned;
        /// <summary>
        /// While false, a start number that the refresh had to move is queued as an error; it is
        /// reset to false on load.
        /// </summary>
        private bool isStartNoQuestionWarned;

        private DateTime dt;
        /// <summary>
        /// Substrings rejected at save time in the exercise title and in every block title.
        /// </summary>
        string[] specialCharacter = new string[] { "!", "@", "#", "$", "%", "^", "&", "*" };

        /// <summary>
        /// Filled by EventHandle from the event bus. It is emptied after each full refresh, which
        /// shows one dialog per error type, and also by the missing-score handler.
        /// </summary>
        List<CreateQuestionErrorEventModel> errorList = new List<CreateQuestionErrorEventModel>();

        public FrmQuestionCustom(IQuestionService workService)
		{
			InitializeComponent();
            _workService = workService;
		}

		/// <summary>
		/// Sets the base form's title texts and subscribes this form to the event bus so that
		/// EventHandle receives question errors; FormClosing removes that subscription.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			BaseTitle = "新建习题";
			BaseGobackInfo = "返回";
			IsShowTitleLogo = true;
            isStartNoQuestionWarned = false;
            EventBusManager.Instance.Subscribe(this);
        }

        /// <summary>
        /// Sizes and resets the page, then styles the block list's scroll bar.
        /// </summary>
        private void FrmQuestionCustom_Load(object sender, EventArgs e)
        {
            InitCustomQuestion();
            FlowQuestionTypeList.SetPanelScrollBarStyle();
        }

        /// <summary>
        /// Fills the primary screen's working area and centres the content panel horizontally 20 px
        /// from the top. For example, a 1920 px width and a 1200 px panel give X = 360. The panel's
        /// height is the form height minus 160. It then sets a default title stamped with the
        /// current time, shows a count of zero and greys out Save until a block exists.
        /// </summary>
        private void InitCustomQuestion()
        {
            Width = Screen.PrimaryScreen.WorkingArea.Width;
            Height = Screen.PrimaryScreen.WorkingArea.Height;

            dskpanelcenter2.Location = new Point((this.Width - dskpanelcenter2.Width) / 2, 20);

            dskpanelcenter2.Height = this.Height - 160;
            dsktxtEditTitle.Text = "随堂练习 " + DateTimeHelper.ToString(DateTime.Now, "yyyyMMdd HH:mm");
            dsklblTitle.Text = $"{dsktxtEditTitle.Text} (共0题)";

            dsktxtEditTitle.Enabled = false;
            dsktxtEditTitle.BackColor = Color.White;
            dsktxtEditTitle.BorderColor = Color.Transparent;
            dsktxtEditTitle.Borders.AllWidth = 0;
            dsktxtEditTitle.Borders.AllColor = Color.Transparent;

            UpdateEditLocation(false);

            dskbtnSave.Enabled = false;
            dskbtnSave.ButtonBorderColor = Color.FromArgb(229, 229, 229);
            dskbtnSave.ForeColor = Color.FromArgb(229, 229, 229);
            dskbtnSave.BaseColor = Color.White;

            CustomQuestionGroup.BackgroundImage = Resources.right_text;
        }

        /// <summary>
        /// Creates a block with number 1 and wires the five block events to this form; the add
        /// handlers then give it its real number.
        /// </summary>
        private CtrlAddQuestionType CreateNewCtrlQuestionInfo(QuestionType type, string name)
        {
            var ctrl = new CtrlAddQuestionType(type)
            {
                Title = name
            };
            ctrl.SetQuestionNum(1);
            ctrl.CtrlBtnDeleteQuestionClick += Ctrl_CtrlBtnDeleteQuestionClick;
            ctrl.CtrlBtnAddQuestionClick += Ctrl_CtrlBtnAddQuestionClick;
            ctrl.CtrlTitleChanged += Ctrl_CtrlTitleChanged;
            ctrl.CtrlStartNoQuestionChanged += Ctrl_CtrlStartNoQuestionChanged;
            ctrl.CtrlMissingScoreChanged += Ctrl_CtrlMissingScoreChanged;
            return ctrl;
        }

        /// <summary>
        /// 刷新习题包列表
        /// </summary>
        private async void RefreshLibraryPackageList(RefreshLibrarySource librarySource)
        {
            // Runs the rest after a 500 ms wait so that a control just added or removed has
            // settled. Because the method is async void, callers do not wait for it.
            await Task.Delay(500); //用于界面刷新
            // Holds the label text, count suffix included; the Save click replaces it with the
            // text-box title.
            data.Title = dsklblTitle.Text;
            data.Type = 1;
            data.QuestionGroupList = new List<QuestionGroupDto>();
            var startQuestionNum = 0;
            var endQuestionNum = 0;
            var totalQuestionNum = 0;
            float totalScore = 0;
            bool isManualStartNodCheck = false;
            var allCtrlQuestionInfo = new List<CtrlAddQuestionType>();
            // Only question blocks are collected; any other child of the list is ignored.
            foreach (var ctrl in FlowQuestionTypeList.Controls)
            {
                if (ctrl is CtrlAddQuestionType)
                    allCtrlQuestionInfo.Add((ctrl as CtrlAddQuestionType));
            }
            // Numbering follows the block number, not the order in which controls sit in the list.
            allCtrlQuestionInfo = allCtrlQuestionInfo.OrderBy(p => p.BNum).ToList();//重新按题号排序
            foreach (var ctrl in allCtrlQuestionInfo)
            {
                #region 先清空
                // Runs only while at least one block exists; with no blocks the placeholder images
                // and disabled Save set by the caller stay as they are.
                FlowQuestionTypeList.BackgroundImage = null;

                CustomQuestionGroup.BackgroundImage = null;
                dskbtnSave.Enabled = true;
                dskbtnSave.ButtonBorderColor = Color.FromArgb(0, 122, 255);
                dskbtnSave.ForeColor = Color.White;
                dskbtnSave.BaseColor = Color.FromArgb(0, 122, 255);
                #endregion
                var questionCount = ctrl.GetQuestionCount();
                //组合题目
                if (string.IsNullOrEmpty(ctrl.Title.Trim()))
                {
                    // An empty title stops the whole refresh. Save is disabled and the block
                    // switches to edit mode. Groups already added stay in data, the preview is not
                    // reloaded and errorList is not emptied.
                    var frm = new FrmDialogs("新建习题", "大题名称不能为空", MsgType.Warn);
                    frm.TopMost = true;
                    frm.ShowDialog();
                    SetSaveDisabled();
                    ctrl.IsEdit = true;
                    return;
                }
                else if (ctrl.Title.Trim().Length > 10)
                {
                    var frm = new FrmDialogs("新建习题", "大题名称不能超过10个字", MsgType.Warn);
                    frm.TopMost = true;
                    frm.ShowDialog();
                    SetSaveDisabled();
                    ctrl.IsEdit = true;
                    return;
                }
                // A zero score is warned about and then forced to 0.5, but the refresh continues
                // and Save stays enabled.
                if (ctrl.Score == 0)
                {
                    var frm = new FrmDialogs("新建习题", "小题分分值不能小于0.5", MsgType.Warn);
                    frm.TopMost = true;
                    frm.ShowDialog();
                    ctrl.Score = 0.5f;
                }
                // Block 1 sets the running numbers from its own start number, which must be
                // positive.
                if (ctrl.BNum == 1)
                {
                    if (ctrl.StartNum <= 0)
                    {
                        var frm = new FrmDialogs("新建习题", "起始题号必须大于0", MsgType.Warn);
                        frm.TopMost = true;
                        frm.ShowDialog();
                        SetSaveDisabled();
                        return;
                    }
                    startQuestionNum = ctrl.StartNum;
                    endQuestionNum = ctrl.StartNum;
                }
                // A block without questions stops the refresh and disables Save.
                if (ctrl.GetQuestionCount() <= 0)
                {
                    var frm = new FrmDialogs("新建习题", "题目数量必须大于0", MsgType.Warn);
                    frm.TopMost = true;
                    frm.ShowDialog();
                    SetSaveDisabled();
                    return;
                }
                // A later block keeps its own start number unless it overlaps the previous block.
                // For example, if block 1 starts at 1 with 5 questions, the end is 6; a block 2
                // set to start at 1 is moved to 6, the change is written back and the flag is set.
                // A start of 10 would be kept, leaving a gap.
                if (ctrl.BNum > 1)
                {
                    startQuestionNum = ctrl.StartNum;
                    if (endQuestionNum > startQuestionNum)
                    {
                        startQuestionNum = endQuestionNum;
                        ctrl.StartNum = startQuestionNum;
                        isManualStartNodCheck = true;
                    }
                }

                QuestionGroupDto dto = new QuestionGroupDto();
                // The group's order label, number, type, per-question score and title all come
                // from the block.
                dto.Order = ConvertNumHelper.ConvertNumberToChina(ctrl.BNum);
                dto.Number = ctrl.BNum;
                dto.QType = ctrl.QuestionType;
                dto.Score = ctrl.Score;
                dto.Title = ctrl.Title;
                dto.QuestionList = new List<QuestionResourceDto>();

                totalQuestionNum += questionCount;
                // Each question gets the next consecutive number. Choice questions start as type
                // 0, and judge questions get type 2 with Options 0. Every question carries the
                // block's score and missing score, and the block title as content. Answers stay
                // empty until save.
                for (int i = 1; i <= ctrl.GetQuestionCount(); i++)
                {
                    QuestionResourceDto model = new QuestionResourceDto();
                    model.Number = startQuestionNum; ;
                    startQuestionNum++;
                    if (ctrl.QuestionType == QuestionType.Choice)
                    {
                        model.Type = 0;
                    }
                    else if (ctrl.QuestionType == QuestionType.Judge)
                    {
                        model.Type = 2;
                        model.Options = 0;
                    }
                    model.Score = ctrl.Score;
                    model.MissingScore = ctrl.MissScore;
                    totalScore += ctrl.Score;
                    model.UUId = Guid.Empty.ToString();
                    model.Content = dto.Title;
                    model.Explain = "";
                    model.Answer = "";
                    dto.QuestionList.Add(model);
                }
                // The end of this block becomes the lowest allowed start for the next block.
                endQuestionNum = ctrl.StartNum + questionCount;
                data.QuestionGroupList.Add(dto);
            }
            // The 100-question limit is checked only after all blocks are built. Going over it
            // disables Save and leaves the preview as it was.
            if (totalQuestionNum > 100)
            {
                var frm = new FrmDialogs("新建习题", "请确认题目数量不超过100题", MsgType.Warn);
                frm.TopMost = true;
                frm.ShowDialog();
                SetSaveDisabled();
                return;
            }
            data.Score = totalScore;
            if (dskchkIsScore.Checked)
            {
                // For example, 5 questions at 2 points plus 3 at 1 point give 8 questions and 13
                // points.
                dsklblTitle.Text = $"{dsktxtEditTitle.Text} (共{totalQuestionNum}题，总分{totalScore}分)";
            }
            else
            {
                dsklblTitle.Text = $"{dsktxtEditTitle.Text} (共{totalQuestionNum}题)";
            }
            // Adding a block reloads the preview through the by-previous loader; every other
            // trigger reloads it from the full package.
            if (librarySource == RefreshLibrarySource.AddChoice || librarySource == RefreshLibrarySource.AddJudge)
            {
                //直接添加上一个大题的答案
                CustomQuestionGroup.LoadQuestionGroupOptionByPrevious(data);
            }
            else
            {
                CustomQuestionGroup.LoadQuestionGroup(data);
            }

            FlowQuestionTypeList.Invalidate();



            // A moved start number is reported only when the refresh came from a start-number
            // change.
            if (isManualStartNodCheck && librarySource == RefreshLibrarySource.StartQuestionNo)
            {
                if (!isStartNoQuestionWarned)
                {
                    errorList.Add(new CreateQuestionErrorEventModel("起始题号必须大于上一题题号",
                        CreateQuestionErrorEventModel.ErrorType.QuestionNoChanged));
                }
            }

            //刷新过题目后，显示相关的错误信息
            List<CreateQuestionErrorEventModel.ErrorType> tempErrorType = new List<CreateQuestionErrorEventModel.ErrorType>();
            // Shows only the first message of each error type, then empties the list so the same
            // errors are not shown after the next refresh.
            foreach (var item in errorList)
            {
                if (!tempErrorType.Contains(item.Type))
                {
                    tempErrorType.Add(item.Type);
                    ShowFrmDialog(item.ErrorMsg);
                }
            }
            errorList.Clear();
        }

        /// <summary>
        /// 刷新标题的题目数量和总分值
        /// </summary>
        private void RefreshTitle()
        {
            // Recounts questions and total score (count × block score per block) after a title
            // edit, without checking, renumbering or reloading the preview. data.Title takes the
            // label text from before the update.
            data.Title = dsklblTitle.Text;
            int totalQuestionNum = 0;
            float totalScore = 0;
            var allCtrlQuestionInfo = new List<CtrlAddQuestionType>();
            foreach (var ctrl in FlowQuestionTypeList.Controls)
            {
                if (ctrl is CtrlAddQuestionType)
                    allCtrlQuestionInfo.Add((ctrl as CtrlAddQuestionType));
            }
            allCtrlQuestionInfo = allCtrlQuestionInfo.OrderBy(p => p.BNum).ToList();//重新按题号排序
            foreach (var ctrl in allCtrlQuestionInfo)
            {
                var questionCount = ctrl.GetQuestionCount();
                totalQuestionNum += questionCount;
                totalScore += questionCount * ctrl.Score;
            }
            data.Score = totalScore;
            if (dskchkIsScore.Checked)
            {
                dsklblTitle.Text = $"{dsktxtEditTitle.Text} (共{totalQuestionNum}题，总分{totalScore}分)";
            }
            else
            {
                dsklblTitle.Text = $"{dsktxtEditTitle.Text} (共{totalQuestionNum}题)";
            }
        }

        /// <summary>
        /// 刷新子标题
        /// </summary>
        /// <param name="index"></param>
        /// <param name="str"></param>
        private void RefreshChildrenTitle(int index, string str)
        {
            // index is the block's position in control order; data is changed only if it already
            // has a group at that position.
            CustomQuestionGroup.SetChildrenTitle(index, str);
            if (data.QuestionGroupList.Count > index)
            {
                data.QuestionGroupList[index].Title = str;
            }
        }

        /// <summary>
        /// Copies each block's current missing score onto every question of the group whose Number
        /// equals the block's BNum, so edits made since the last refresh reach the saved package.
        /// </summary>
        private void RefreshMissingSocre(LibraryPackageDto libraryPackage)
        {
            foreach (var obj in FlowQuestionTypeList.Controls)
            {
                if (obj is CtrlAddQuestionType)
                {
                    var ctrl = obj as CtrlAddQuestionType;
                    if (ctrl != null)
                    {
                        var gp = libraryPackage.QuestionGroupList.FirstOrDefault(p => p.Number == ctrl.BNum);
                        if (gp != null)
                        {
                            foreach (var question in gp.QuestionList)
                            {
                                question.MissingScore = ctrl.MissScore;
                            }
                        }
                    }
                }
            }
        }

        #region 事件
        /// <summary>
        /// Refuses an eleventh block. The new block starts at QuestionStartNumber and takes the
        /// raised counter as its number, so with 3 blocks it becomes block 4; the refresh then
        /// moves its start past block 3.
        /// </summary>
        private void btnAddJudge_Click(object sender, EventArgs e)
        {
            if (CtrlQuestionInfoIndex >= 10)
            {
                var frm = new FrmDialogs("新建习题", "大题数量不能超过10题", MsgType.Warn);
                frm.TopMost = true;
                frm.ShowDialog();
                return;
            }
            var ctrlQuestionInfo = CreateNewCtrlQuestionInfo(QuestionType.Judge, "判断题");
            ctrlQuestionInfo.StartNum = QuestionStartNumber;
            ctrlQuestionInfo.IsScore = dskchkIsScore.Checked;
            FlowQuestionTypeList.Controls.Add(ctrlQuestionInfo);
            FlowQuestionTypeList.Invalidate();
            CtrlQuestionInfoIndex++;
            ctrlQuestionInfo.SetQuestionNum(CtrlQuestionInfoIndex);
            RefreshLibraryPackageList(RefreshLibrarySource.AddJudge);
        }

        /// <summary>
        /// Changing a block's question count rebuilds the whole package.
        /// </summary>
        private void Ctrl_CtrlBtnAddQuestionClick(object sender, EventArgs e)
        {
            RefreshLibraryPackageList(RefreshLibrarySource.Other);
        }

        private void Ctrl_CtrlStartNoQuestionChanged(object arg1, EventArgs arg2)
        {
            RefreshLibraryPackageList(RefreshLibrarySource.StartQuestionNo);
        }

        /// <summary>
        /// Shows only the first queued error of the max-value type, then discards every queued
        /// error. Nothing is rebuilt; Save picks up missing scores through RefreshMissingSocre.
        /// </summary>
        private void Ctrl_CtrlMissingScoreChanged(object arg1, EventArgs arg2)
        {
            CreateQuestionErrorEventModel item = errorList.Where(p => p.Type == CreateQuestionErrorEventModel.ErrorType.BigThanMaxValue).FirstOrDefault();
            if (item != null)
            {
                ShowFrmDialog(item.ErrorMsg);
            }
            errorList.Clear();
        }

        /// <summary>
        /// Counts the blocks that come before the sender in control order. If the sender is not
        /// found, index equals the block count and RefreshChildrenTitle's bounds check skips data.
        /// </summary>
        private void Ctrl_CtrlTitleChanged(object sender, string obj)
        {
            int index = 0;
            foreach (var item in FlowQuestionTypeList.Controls)
            {
                if (item is CtrlAddQuestionType)
                {
                    if (sender == item)
                    {
                        break;
                    }
                    index++;
                }
            }
            RefreshChildrenTitle(index, obj);
        }

        /// <summary>
        /// Removes the block and renumbers the rest 1..n in control order, so the counter again
        /// matches the block count. When none remain, the placeholder images return and Save is
        /// greyed out. The refresh then rebuilds an empty package with a count of zero.
        /// </summary>
        private void Ctrl_CtrlBtnDeleteQuestionClick(object sender, EventArgs e)
        {
            //删除
            var ctrlQuestionInfo = sender as CtrlAddQuestionType;
            FlowQuestionTypeList.Controls.Remove(ctrlQuestionInfo);//删除子控件
            var i = 0;
            foreach (var item in FlowQuestionTypeList.Controls)
            {
                if (item is CtrlAddQuestionType)
                {
                    var ctrl = item as CtrlAddQuestionType;
                    i++;
                    ctrl.SetQuestionNum(i);
                }
            }
            CtrlQuestionInfoIndex = i;
            if (i == 0)
            {
                this.FlowQuestionTypeList.BackgroundImage = Resources.left_text;
                dskbtnSave.Enabled = false;
                dskbtnSave.ButtonBorderColor = Color.FromArgb(229, 229, 229);
                dskbtnSave.ForeColor = Color.FromArgb(229, 229, 229);
                dskbtnSave.BaseColor = Color.White;
                CustomQuestionGroup.BackgroundImage = Resources.right_text;
            }
            RefreshLibraryPackageList(RefreshLibrarySource.DeleteQuestion);
        }

        /// <summary>
        /// Same flow as adding a judge block, with a choice block.
        /// </summary>
        private void btnAddChoice_Click(object sender, EventArgs e)
        {
            if (CtrlQuestionInfoIndex >= 10)
            {
                var frm = new FrmDialogs("新建习题", "大题数量不能超过10题", MsgType.Warn);
                frm.TopMost = true;
                frm.ShowDialog();
                return;
            }
            var ctrlQuestionInfo = CreateNewCtrlQuestionInfo(QuestionType.Choice, "选择题");
            ctrlQuestionInfo.StartNum = QuestionStartNumber;
            ctrlQuestionInfo.IsScore = dskchkIsScore.Checked;
            FlowQuestionTypeList.Controls.Add(ctrlQuestionInfo);
            FlowQuestionTypeList.Invalidate();
            CtrlQuestionInfoIndex++;
            ctrlQuestionInfo.SetQuestionNum(CtrlQuestionInfoIndex);
            RefreshLibraryPackageList(RefreshLibrarySource.AddChoice);
        }
        /// <summary>
        /// 保存习题
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void dskbtnSave_Click(object sender, EventArgs e)
        {
            // Any listed special character in the trimmed title blocks saving.
            string title = dsktxtEditTitle.Text.Trim();
            foreach (var item in specialCharacter)
            {
                if (title.Contains(item))
                {
                    var frm = new FrmDialogs("提示", "标题存在特殊字符", MsgType.Warn);
                    frm.TopMost = true;
                    frm.ShowDialog();
                    return;
                }
            }
            foreach (var item in data.QuestionGroupList)
            {
                // A title edited after the last refresh was never checked there.
                if (string.IsNullOrEmpty(item.Title.Trim()) || item.Title.Trim().Length > 10)
                {
                    var frm = new FrmDialogs("新建习题", string.IsNullOrEmpty(item.Title.Trim()) ? "大题名称不能为空" : "大题名称不能超过10个字", MsgType.Warn);
                    frm.TopMost = true;
                    frm.ShowDialog();
                    return;
                }
                foreach (var character in specialCharacter)
                {
                    if (item.Title.Contains(character))
                    {
                        var frm = new FrmDialogs("提示", "大题名存在特殊字符", MsgType.Warn);
                        frm.TopMost = true;
                        frm.ShowDialog();
                        return;
                    }
                }
            }

            // The scoring flag is read once and decides below whether question scores are kept.
            bool isScore = dskchkIsScore.Checked;
            RefreshMissingSocre(data);
            var questionList = CustomQuestionGroup.GetQuestionAnswers();
            // Refuses to save when any question number is above 500.
            if (questionList.Max(p => p.Number) > 500)
            {
                var frm = new FrmDialogs("提示", String.Format("起始题号必须小于{0}", 500), MsgType.Warn);
                frm.TopMost = true;
                frm.ShowDialog();
                return;
            }
            // Answers are matched to questions by number. One unanswered question stops the save.
            // With scoring off every score becomes 0. A choice question becomes type 0 for a
            // one-character answer and 1 for a longer one, so "AC" gives 1. Questions with no
            // match keep their values.
            foreach (var item in data.QuestionGroupList)
            {
                foreach (var question in item.QuestionList)
                {
                    var questionResourceDto = questionList.FirstOrDefault(o => o.Number == question.Number);
                    if (questionResourceDto != null)//利用题号找到答案
                    {
                        if (string.IsNullOrEmpty(questionResourceDto.Answer))
                        {
                            var frm = new FrmDialogs("请先设置答案", "存在未设置答案的题目", MsgType.Warn);
                            frm.TopMost = true;
                            frm.ShowDialog();
                            return;
                        }
                        if (!isScore)
                        {
                            question.Score = 0;
                        }
                        question.Answer = questionResourceDto.Answer;
                        question.Options = questionResourceDto.Options;
                        //根据答案个数更改题目类型
                        if ((question.Type == 0) || (question.Type == 1))
                        {
                            if (questionResourceDto.Answer.Length == 1)
                            {
                                question.Type = 0;
                            }
                            else if (questionResourceDto.Answer.Length > 1)
                            {
                                question.Type = 1;
                            }
                        }
                    }
                }
            }
            // The saved title is the text-box title, not the label text with the count. The share
            // box decides IsOpen.
            data.Title=dsktxtEditTitle.Text.Trim();
            data.IsOpen = Cbx_IsShare.Checked ? 1 : 0;
            await _workService.AddClassExercise(data);
            var frmSucessDialogs = new FrmDialogs("保存成功", "", MsgType.Warn);
            frmSucessDialogs.TopMost = true;
            frmSucessDialogs.ShowDialog();
            // The form closes only when the success dialog returns Cancel.
            if (frmSucessDialogs.DialogResult == DialogResult.Cancel)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Unlocks the title box with everything selected and hides the edit icon. SetEnableTitle
        /// also calls it to reopen editing after a warning.
        /// </summary>
        private void dskbtnEdit_Click(object sender, EventArgs e)
        {
            dsktxtEditTitle.Enabled = true;
            dsktxtEditTitle.BackColor = Color.FromArgb(244, 244, 244);
            dsktxtEditTitle.Focus();
            dsktxtEditTitle.SelectAll();
            dskbtnEdit.Visible = false;
        }

        #endregion

        /// <summary>
        /// Leaves the event bus and publishes two messages: one that this form is closing and one
        /// that the download-resources form should update.
        /// </summary>
        private void FrmQuestionCustom_FormClosing(object sender, FormClosingEventArgs e)
        {
            EventBusManager.Instance.Unsubscribe(this); //必须释放
            MessageHub.Instance.Publish(new FrmManagerEventDatas
            {
                FrmChangeType = FrmChangeTypes.FrmClose,
                FrmType = FrmTypes.FrmQuestionCustom
            });
            MessageHub.Instance.Publish(new FrmManagerEventDatas
            {
                FrmChangeType = FrmChangeTypes.FrmUpdata,
                FrmType = FrmTypes.FrmDownLoadResources
            });
        }

        /// <summary>
        /// Checks and locks the title, then moves the edit icon to the end of the measured text.
        /// </summary>
        private void dsktxtEditTitle_Leave(object sender, EventArgs e)
        {
            SetEnableTitle();
            UpdateEditLocation(false);
        }

        private void dskpnlLeft_Click(object sender, EventArgs e)
        {
            SetEnableTitle();
        }

        private void FlowQuestionTypeList_Click(object sender, EventArgs e)
        {
            SetEnableTitle();
        }

        /// <summary>
        /// Enter commits the title like leaving the box; every key clears the warned flag, so the
        /// next failed check shows its dialog again.
        /// </summary>
        private void dsktxtEditTitle_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                SetEnableTitle();
                UpdateEditLocation(false);
            }
            isTitleInputWarned = false;
        }

        private void dSkinPanel4_Click(object sender, EventArgs e)
        {
            SetEnableTitle();
        }

        private void dskchkIsScore_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Switching scoring on or off discards every block and resets the block counter and start
        /// number. It records the choice in data and rebuilds, which yields an empty package.
        /// </summary>
        private void dskchkIsScore_CheckedChanged(object sender, EventArgs e)
        {
            FlowQuestionTypeList.Controls.Clear();
            dskbtnSave.Enabled = false;
            dskbtnSave.ButtonBorderColor = Color.FromArgb(229, 229, 229);
            dskbtnSave.ForeColor = Color.FromArgb(229, 229, 229);
            dskbtnSave.BaseColor = Color.White;
            CtrlQuestionInfoIndex = 0;
            QuestionStartNumber = 1;
            data.IsScore = dskchkIsScore.Checked ? 1 : 0;
            RefreshLibraryPackageList(RefreshLibrarySource.Score);
        }

        /// <summary>
        /// Asks for confirmation first; Cancel keeps the user on this page with the work unsaved.
        /// </summary>
        protected override void dskbtn_Goback_Click(object sender, EventArgs e)
        {
            var frm = new FrmDialogs("是否返回？", "返回后将无法保存已设置的习题", MsgType.LogOut);
            frm.TopMost = true;
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.Cancel)
            {
                return;
            }
            base.dskbtn_Goback_Click(sender, e);
        }
        /// <summary>
        /// Acts only while the title box is unlocked. A trimmed title must be 1 to 20 characters.
        /// The first failure warns and reopens editing; later failures only refocus until a key
        /// press resets the flag. On success it locks the box, recounts the title and shows the
        /// edit icon.
        /// </summary>
        private void SetEnableTitle()
        {
            if (dsktxtEditTitle.Enabled)
            {
                if (string.IsNullOrEmpty(dsktxtEditTitle.Text.Trim()))
                {
                    if (isTitleInputWarned)
                    {
                        dsktxtEditTitle.Focus();
                        return;
                    }
                    else
                    {
                        isTitleInputWarned = true;
                        var frm = new FrmDialogs("新建习题", "练习名称不能为空", MsgType.Warn);
                        frm.TopMost = true;
                        frm.ShowDialog();
                        dskbtnEdit_Click(null, null);
                        return;
                    }
                }
                else if (dsktxtEditTitle.Text.Trim().Length > 20)
                {
                    if (isTitleInputWarned)
                    {
                        dsktxtEditTitle.Focus();
                        return;
                    }
                    else
                    {
                        isTitleInputWarned = true;
                        var frm = new FrmDialogs("新建习题", "练习名称不能超过20个字", MsgType.Warn);
                        frm.TopMost = true;
                        frm.ShowDialog();
                        dskbtnEdit_Click(null, null);
                        return;
                    }
                }
                dsktxtEditTitle.Enabled = false;
                dsktxtEditTitle.BackColor = Color.White;
                RefreshTitle();
                dskbtnEdit.Visible = true;
            }
        }

        /// <summary>
        /// When editing, the icon sits 5 px after the whole text box. Otherwise it sits 5 px after
        /// the measured text: with the box at X 20 and text 200 px wide, it goes to X 225. Y never
        /// changes.
        /// </summary>
        private void UpdateEditLocation(bool isEdit)
        {
            if (isEdit)
            {
                dskbtnEdit.Location = new Point(dsktxtEditTitle.Location.X + dsktxtEditTitle.Width + 5, dskbtnEdit.Location.Y);
            }
            else
            {
                int stringLength = GetStringLength(dsktxtEditTitle.Text);
                dskbtnEdit.Location = new Point(dsktxtEditTitle.Location.X + stringLength + 5, dskbtnEdit.Location.Y);
            }
        }

        #region 扩展和私有化方法
        /// <summary>
        /// Measures the text's width in the title box's font with no padding and no size limit,
        /// then adds AddLength.
        /// </summary>
        private int GetStringLength(string str, int AddLength = 0)
        {
            Size proposedSize = new Size(0, 0);
            TextFormatFlags flags = TextFormatFlags.NoPadding;
            Size sz = TextRenderer.MeasureText(str, dsktxtEditTitle.Font, proposedSize, flags);
            return sz.Width + AddLength;
        }

        /// <summary>
        /// Uses the same grey styling as the other places that disable Save.
        /// </summary>
        private void SetSaveDisabled()
        {
            //屏蔽【保存】按钮
            dskbtnSave.Enabled = false;
            dskbtnSave.ButtonBorderColor = Color.FromArgb(229, 229, 229);
            dskbtnSave.ForeColor = Color.FromArgb(229, 229, 229);
            dskbtnSave.BaseColor = Color.White;
        }

        /// <summary>
        /// Shows a failure dialog that closes itself through SetAutoClose(4).
        /// </summary>
        private void ShowFrmDialog(string str)
        {
            var frm = new FrmDialogs("提示", str, MsgType.Failure);
            frm.SetAutoClose(4);
            frm.TopMost = true;
            frm.ShowDialog();
        }
        #endregion

        #region 错误检查
        /// <summary>
        /// Only queues the error and returns it unchanged; it is shown after the next full refresh
        /// or dropped by the missing-score handler.
        /// </summary>
        public CreateQuestionErrorEventModel EventHandle(CreateQuestionErrorEventModel evt)
        {
            errorList.Add(evt);
            return evt;
        }
        #endregion
    }
}
