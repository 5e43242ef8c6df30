/*
 * Builds the header of one question-type section in a new-exercise form: an editable title with a
 * Chinese numeral prefix, a delete button, a missed-score checkbox, and a flow panel of labeled
 * numeric inputs for question count, per-question score, start number and missed score. The
 * constructor stores the question type and then builds the four inputs in InitControl; the owner
 * then calls SetQuestionNum, which uses IsScore and QuestionType to pick the visible input panels
 * and puts the start-number panel last. The control's height follows the panels in the flow panel.
 * Value changes, Enter key presses and focus loss in the inputs end title editing and raise events
 * so the owner can react.
 */
using K12SmartLessonIClicker.Common;
using K12SmartLessonIClicker.Enums;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.UserControls
{
    /// <summary>
    /// 添加题型控件
    /// </summary>
    public partial class CtrlAddQuestionType : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// 是否是分小题
        /// </summary>
        public bool IsScore { get; set; }


        /// <summary>
        /// Raised when the delete button is clicked, with this control as sender and the click
        /// arguments passed through.
        /// </summary>
        public event Action<object, EventArgs> CtrlBtnDeleteQuestionClick;

        /// <summary>
        /// Raised when the question count or score changes, when the start number changes, and on
        /// Enter or focus loss in the numeric inputs.
        /// </summary>
        public event Action<object, EventArgs> CtrlBtnAddQuestionClick;

        /// <summary>
        /// Raised only when the start-number input loses focus and CheckStartQuestionNo returns
        /// true.
        /// </summary>
        public event Action<object, EventArgs> CtrlStartNoQuestionChanged;

        /// <summary>
        /// Raised when the missed score value changes and when its input loses focus.
        /// </summary>
        public event Action<object, EventArgs> CtrlMissingScoreChanged;


        /// <summary>
        /// Raised when title editing ends through Enter or focus loss; carries the untrimmed text
        /// of the title box.
        /// </summary>
        public event Action<object, string> CtrlTitleChanged;

        /// <summary>
        /// 题型标题
        /// </summary>
        public string Title
        {
            // Trimmed on read, so a box holding " 选择题 " returns "选择题".
            get { return dskTitle.Text.Trim(); }
            set
            {
                dskTitle.Text = value;
                // Moves the edit button to just after the rendered width of the new text.
                UpdateEditLocation();
            }
        }
        /// <summary>
        /// 小题分
        /// </summary>
        public float Score
        {
            // The range is set in InitControl: 0.5 to 20 in steps of 0.5, with a default of 1.
            get { return mScoreNumeric.Value; }
            set
            {
                mScoreNumeric.Value = value;
            }
        }

        /// <summary>
        /// 漏选分
        /// </summary>
        public float MissScore
        {
            get
            {
                // The numeric value counts only while the checkbox is ticked; otherwise 0 is
                // returned even if the numeric holds a value.
                if (cbMissScore.Checked)
                {
                    return this.mMissedScoreNumeric.Value;
                }

                return 0;
            }
            // Writes the numeric whatever the checkbox state, so the value shows up in the getter
            // only after the box is ticked.
            set { this.mMissedScoreNumeric.Value = value; }
        }

        /// <summary>
        /// 题型编号
        /// </summary>
        public int BNum { get; private set; }
        /// <summary>
        /// 起始题号
        /// </summary>
        public int StartNum
        {
            // The float value is cast to int, which drops any fraction.
            get { return (int)mStartNumberNumeric.Value; }
            set { this.mStartNumberNumeric.Value = value; }
        }
        /// <summary>
        /// 题型
        /// </summary>
        public QuestionType QuestionType { get; private set; }

        /// <summary>
        /// Backing field for IsEdit; setting it through the property also updates the title box
        /// look.
        /// </summary>
        private bool _isEdit;
        /// <summary>
        /// 是否编辑
        /// </summary>
        public bool IsEdit
        {
            get { return this._isEdit; }
            set
            {
                this._isEdit = value;
                UpdateEditStatus();
            }
        }

        /// <summary>
        /// Order matters here: the designer controls must exist first, and QuestionType must be set
        /// before InitControl reads it. The flow-panel handlers are attached before InitControl
        /// adds the first panel, so that add already sets the height.
        /// </summary>
        public CtrlAddQuestionType(QuestionType type)
        {
            InitializeComponent();
            QuestionType = type;

            this.flowLayoutPanel.ControlAdded += FlowLayoutPanel_ControlChanged;
            this.flowLayoutPanel.ControlRemoved += FlowLayoutPanel_ControlChanged;
            InitControl();
        }

        private void FlowLayoutPanel_ControlChanged(object sender, ControlEventArgs e)
        {
            // With all four panels present the height is PanelTop 42 + 100 = 142; with fewer
            // panels it is 42 + 50 = 92.
            if (this.flowLayoutPanel.Controls.Contains(this.mMissedScoreDSkinPanel)
                && this.flowLayoutPanel.Controls.Contains(this.mScoreDSkinPanel)
                && this.flowLayoutPanel.Controls.Contains(this.mQuestionNoDSkinPanel)
                && this.flowLayoutPanel.Controls.Contains(this.mStartNumberDSkinPanel))
            {
                this.Height = this.PanelTop.Height + 100;
                return;
            }

            this.Height = this.PanelTop.Height + 50;
        }

        #region 事件
        private void dskbtnDel_Click(object sender, EventArgs e)
        {
            CtrlBtnDeleteQuestionClick?.Invoke(this, e);
        }

        private void dskbtnEdit_Click(object sender, EventArgs e)
        {
            // Going through the property enables, borders, focuses and selects the title box.
            IsEdit = true;
        }
        #endregion


        /// <summary>
        /// 刷新
        /// </summary>
        private void cbMissScore_CheckedChanged(object sender, EventArgs e)
        {
            // On tick, the missed score resets to 0 and the score panel is removed and re-added so
            // that it moves to the end, followed by the missed panel. For example [题数, 小题分, 起始题号]
            // becomes [题数, 小题分, 漏选分, 起始题号] once the start panel is moved to the end below. Remove
            // is a no-op when the panel is absent.
            if (cbMissScore.Checked)
            {
                mMissedScoreNumeric.Value = 0;
                this.flowLayoutPanel.Controls.Remove(this.mScoreDSkinPanel);
                this.flowLayoutPanel.Controls.Add(this.mScoreDSkinPanel);
                this.flowLayoutPanel.Controls.Add(this.mMissedScoreDSkinPanel);

            }
            else
            {
                this.flowLayoutPanel.Controls.Remove(this.mMissedScoreDSkinPanel);
            }
            // The start-number panel is removed and re-added in both branches so that it stays
            // last in the flow order.
            this.flowLayoutPanel.Controls.Remove(this.mStartNumberDSkinPanel);
            this.flowLayoutPanel.Controls.Add(this.mStartNumberDSkinPanel);
            // Forces a repaint after the reordering.
            this.flowLayoutPanel.Invalidate();
        }

        /// <summary>
        /// Sets the numeral label from the helper plus "、" and records BNum. IsScore and
        /// QuestionType must already be final, because they decide which panels are added here.
        /// </summary>
        public void SetQuestionNum(int num)
        {
            string numTitle = ConvertNumHelper.ConvertNumberToChina(num);
            this.dsklblTitle.Text = $"{numTitle}、";
            // Writes the trimmed title back into the box, which drops any leading and trailing
            // spaces.
            this.dskTitle.Text = Title;
            this.BNum = num;

            // Without per-question scoring the score panel is taken out. For single selection,
            // unticking the checkbox fires cbMissScore_CheckedChanged if it was ticked, which
            // removes the missed panel.
            if (!IsScore)
            {
                this.flowLayoutPanel.Controls.Remove(this.mMissedScoreNumeric);
                this.flowLayoutPanel.Controls.Remove(this.mScoreDSkinPanel);
                if (this.QuestionType == QuestionType.SingleSelection)
                {
                    cbMissScore.Visible = false;
                    cbMissScore.Checked = false;
                    mMissedScoreNumeric.Value = 0;
                }
            }
            else
            {
                // With per-question scoring the score panel is moved to the end. The missed panel
                // comes back only for single selection with the box already ticked.
                this.flowLayoutPanel.Controls.Remove(this.mMissedScoreDSkinPanel);
                this.flowLayoutPanel.Controls.Remove(this.mScoreDSkinPanel);
                this.flowLayoutPanel.Controls.Add(this.mScoreDSkinPanel);

                if (this.QuestionType == QuestionType.SingleSelection)
                {
                    cbMissScore.Visible = true;
                    if (cbMissScore.Checked)
                    {
                        this.flowLayoutPanel.Controls.Add(this.mMissedScoreDSkinPanel);
                    }
                }
            }

            this.flowLayoutPanel.Controls.Add(this.mStartNumberDSkinPanel);
        }

        /// <summary>
        /// Upper bound for the start number; CheckStartQuestionNo rejects values at or above it.
        /// </summary>
        public const int MaxQuestionNo = 500;
        /// <summary>
        /// Each numeric sits inside its own labeled panel. The panels, not the numerics, are what
        /// go into the flow panel and what FlowLayoutPanel_ControlChanged tests for.
        /// </summary>
        private CtrlNumericUpDown mQuestionNoNumeric;
        private CtrlNumericUpDown mScoreNumeric;
        private CtrlNumericUpDown mStartNumberNumeric;
        private CtrlNumericUpDown mMissedScoreNumeric;

        private DSkin.Controls.DSkinPanel mQuestionNoDSkinPanel;
        private DSkin.Controls.DSkinPanel mScoreDSkinPanel;
        private DSkin.Controls.DSkinPanel mStartNumberDSkinPanel;
        private DSkin.Controls.DSkinPanel mMissedScoreDSkinPanel;

        /// <summary>
        /// The count is read from the numeric and truncated to int; its range is 1 to 100.
        /// </summary>
        public int GetQuestionCount()
        {
            return (int)this.mQuestionNoNumeric.Value;
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitControl()
        {
            // The missed-score option applies only to single selection, so for other types the
            // checkbox is hidden and unticked.
            if (this.QuestionType != QuestionType.SingleSelection)
            {
                cbMissScore.Visible = false;
                cbMissScore.Checked = false;
            }
            // Four label-plus-input pairs are built, but only the question-count panel enters the
            // flow panel here. The others are added by SetQuestionNum and the checkbox handler.
            var tuQuestionNo = CreateNumericUpDownControl("题数");
            var tuScore = CreateNumericUpDownControl("小题分");
            var tuStartNumber = CreateNumericUpDownControl("起始题号");
            var tuMissedScore = CreateNumericUpDownControl("漏选分");

            this.mQuestionNoNumeric = tuQuestionNo.Item2;
            this.mScoreNumeric = tuScore.Item2;
            this.mStartNumberNumeric = tuStartNumber.Item2;
            this.mMissedScoreNumeric = tuMissedScore.Item2;

            this.mQuestionNoDSkinPanel = tuQuestionNo.Item1;
            this.mScoreDSkinPanel = tuScore.Item1;
            this.mStartNumberDSkinPanel = tuStartNumber.Item1;
            this.mMissedScoreDSkinPanel = tuMissedScore.Item1;

            this.mQuestionNoNumeric.OnValueChanged += MQuestionNoNumeric_OnValueChanged;
            this.mScoreNumeric.OnValueChanged += MScoreNumeric_OnValueChanged;
            this.mStartNumberNumeric.OnValueChanged += MStartNumberNumeric_OnValueChanged;
            this.mMissedScoreNumeric.OnValueChanged += MMissedScoreNumeric_OnValueChanged;

            this.mQuestionNoNumeric.OnInputKeyPress += MQuestionNoNumeric_OnInputKeyPress;
            this.mScoreNumeric.OnInputKeyPress += MScoreNumeric_OnInputKeyPress;
            this.mStartNumberNumeric.OnInputKeyPress += MStartNumberNumeric_OnInputKeyPress;
            this.mMissedScoreNumeric.OnInputKeyPress += MMissedScoreNumeric_OnInputKeyPress;

            this.mMissedScoreNumeric.OnInputLeave += MMissedScoreNumeric_OnInputLeave;
            this.mScoreNumeric.OnInputLeave += MScoreNumeric_OnInputLeave;
            this.mQuestionNoNumeric.OnInputLeave += MQuestionNoNumeric_OnInputLeave;
            this.mStartNumberNumeric.OnInputLeave += MStartNumberNumeric_OnInputLeave;


            // A failed check on the missed score brings back its last good value.
            mMissedScoreNumeric.RestorePreviousValueWhenError = true;

            this.mQuestionNoNumeric.MinValue = 1;
            this.mQuestionNoNumeric.MaxValue = 100;
            this.mScoreNumeric.MaxValue = 20;
            this.mScoreNumeric.Step = 0.5f;
            // Value is set to 1 before MinValue and DefaultValue are assigned.
            this.mScoreNumeric.Value = 1;
            this.mScoreNumeric.MinValue = 0.5f;
            this.mScoreNumeric.DefaultValue = 1;

            this.mStartNumberNumeric.MaxValue = MaxQuestionNo;
            this.mStartNumberNumeric.MinValue = 1;
            this.mMissedScoreNumeric.MinValue = 0;
            // The missed score stays below the score: with the default score 1 its max is 0.5, and
            // UpdateMissSocreMaxValue keeps this gap whenever the score changes.
            this.mMissedScoreNumeric.MaxValue = this.mScoreNumeric.Value - 0.5f;
            this.mMissedScoreNumeric.Step = 0.5f;
            this.mMissedScoreNumeric.Value = 0;
            this.mMissedScoreNumeric.DefaultValue = 0;

            this.mQuestionNoNumeric.NullErrorMessage = "小题数量不能为空";
            this.mStartNumberNumeric.NullErrorMessage = "起始题号不能为空";
            this.mScoreNumeric.NullErrorMessage = "小题分分值不能为空";
            this.mQuestionNoNumeric.ErrorInputMessage = "请输入有效数字";
            this.mStartNumberNumeric.ErrorInputMessage = "请输入有效数字";
            this.mScoreNumeric.ErrorInputMessage = "请输入有效数字";
            this.mMissedScoreNumeric.ErrorInputMessage = "请输入有效数字";
            this.mStartNumberNumeric.SmallThanMinErrorMessage = "起始题号不能为0";
            this.mScoreNumeric.SmallThanMinErrorMessage = "小题分分值不能小于或等于漏选分";
            this.mMissedScoreNumeric.BigThanMaxErrorMessage = "漏选分必须小于小题分";
            // This first add raises ControlAdded and sets the height to 92.
            this.flowLayoutPanel.Controls.Add(tuQuestionNo.Item1);

        }


        /// <summary>
        /// 创建数字控件
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        Tuple<DSkin.Controls.DSkinPanel, CtrlNumericUpDown> CreateNumericUpDownControl(string title)
        {
            // Each pair is a 190×50 panel with the label at x=10 and the numeric right-aligned 3
            // px from the edge, both centered vertically. For example, a 20-px-high child lands at
            // y=(50−20)/2=15.
            DSkin.Controls.DSkinPanel panel = new DSkin.Controls.DSkinPanel();
            panel.Margin = new Padding(0);
            panel.Size = new Size(190, 50);
            DSkin.Controls.DSkinLabel label = new DSkin.Controls.DSkinLabel();
            label.Text = title;
            panel.Controls.Add(label);
            label.Location = new Point(10, (panel.Height - label.Height) / 2);

            CtrlNumericUpDown ctrlNumericUpDown = new CtrlNumericUpDown();
            panel.Controls.Add(ctrlNumericUpDown);
            ctrlNumericUpDown.Location = new Point(panel.Width - ctrlNumericUpDown.Width - 3, (panel.Height - ctrlNumericUpDown.Height) / 2);

            return new Tuple<DSkin.Controls.DSkinPanel, CtrlNumericUpDown>(panel, ctrlNumericUpDown);
        }

        #region private
        /// <summary>
        /// 更新编辑状态
        /// </summary>
        private void UpdateEditStatus()
        {
            // Invoke runs the update on the UI thread and needs the control's handle to exist, so
            // IsEdit must only be set after the handle has been created.
            this.Invoke(new Action(() =>
            {
                if (_isEdit)
                {
                    // Focus plus SelectAll lets the first keystroke replace the whole title.
                    dskTitle.Enabled = true;
                    dskTitle.Borders.AllWidth = 1;
                    dskTitle.Borders.AllColor = Color.Black;
                    dskTitle.Focus();
                    dskTitle.SelectAll();
                }
                else
                {
                    dskTitle.Enabled = false;
                    dskTitle.Borders.AllWidth = 0;
                    dskTitle.Borders.AllColor = Color.Transparent;
                }
                // While editing, the button goes after the full box width; otherwise it goes after
                // the measured text width.
                UpdateEditLocation(_isEdit);
            }));
        }

        /// <summary>
        /// Ends title editing, then notifies the owner through CtrlBtnAddQuestionClick.
        /// </summary>
        private void SetEnanleTitleNotifyEvent(EventArgs e)
        {
            SetEnanleTitle();
            CtrlBtnAddQuestionClick?.Invoke(this, e);
        }

        /// <summary>
        /// Only turns off the title box look; _isEdit is left as it was.
        /// </summary>
        private void SetEnanleTitle()
        {
            if (dskTitle.Enabled)
            {
                dskTitle.Enabled = false;
                dskTitle.Borders.AllWidth = 0;
                dskTitle.Borders.AllColor = Color.Transparent;
            }
        }

        /// <summary>
        /// Ends title editing like SetEnanleTitle and then passes the raw box text to
        /// CtrlTitleChanged.
        /// </summary>
        private void SetEnableTitleControl(EventArgs e)
        {
            if (dskTitle.Enabled)
            {
                dskTitle.Enabled = false;
                dskTitle.Borders.AllWidth = 0;
                dskTitle.Borders.AllColor = Color.Transparent;
            }
            CtrlTitleChanged?.Invoke(this, dskTitle.Text);
        }

        /// <summary>
        /// With the title box at x=72 and width 271, editing puts the button at 72+271+5=348. A
        /// 60-px text width puts it at 72+60+5=137.
        /// </summary>
        private void UpdateEditLocation(bool isEdit = false)
        {
            if (isEdit)
            {
                dskbtnEdit.Location = new Point(dskTitle.Location.X + dskTitle.Width + 5, dskbtnEdit.Location.Y);
            }
            else
            {
                int addLength = GetStringLength(dskTitle.Text);
                dskbtnEdit.Location = new Point(dskTitle.Location.X + addLength + 5, dskbtnEdit.Location.Y);
            }
        }

        private int GetStringLength(string str, int AddLength = 0)
        {
            // A zero proposed size and NoPadding measure the text on one line without extra
            // margins, in the title box's font.
            var psize = TextRenderer.MeasureText(str, dskTitle.Font, new Size(0, 0), TextFormatFlags.NoPadding);
            return psize.Width + AddLength;
        }

        /// <summary>
        /// Shows a top-most modal dialog when the number is at or above MaxValue (500) or below 1.
        /// It returns false only in the below-1 case.
        /// </summary>
        private bool CheckStartQuestionNo()
        {
            var no = (int)mStartNumberNumeric.Value;
            if (no >= mStartNumberNumeric.MaxValue)
            {
                var msgBox = new FrmDialogs("新建习题", $"起始题号必须小于{this.mStartNumberNumeric.MaxValue}", MsgType.HitOK);
                msgBox.TopMost = true;
                msgBox.ShowDialog();
                return true;
            }
            else if (no < 1)
            {
                var msgBox = new FrmDialogs("新建习题", $"起始题号必须大于0", MsgType.HitOK);
                msgBox.TopMost = true;
                msgBox.ShowDialog();
                return false;
            }
            return true;
        }

        private void UpdateMissSocreMaxValue(float score)
        {
            // For example, a score of 3 allows a missed score up to 2.5, and a score of 0.5 allows
            // only 0.
            this.mMissedScoreNumeric.MaxValue = score - 0.5f;
        }
        #endregion

        #region 事件

        /// <summary>
        /// A count of 100 or more, or below 1, shows a dialog and returns without notifying.
        /// Otherwise the value is written back as an int and the owner is notified.
        /// </summary>
        private void MQuestionNoNumeric_OnValueChanged(CtrlNumericUpDown arg1, float arg2)
        {
            var no = (int)mQuestionNoNumeric.Value;
            if (no >= 100)
            {
                var msgBox = new FrmDialogs("新建习题", $"请确认题目数量不超过100题", MsgType.HitOK);
                msgBox.TopMost = true;
                msgBox.ShowDialog();
                return;
            }
            else if (no < 1)
            {
                var msgBox = new FrmDialogs("新建习题", $"题目数量必须大于0", MsgType.HitOK);
                msgBox.TopMost = true;
                msgBox.ShowDialog();
                return;
            }
            this.mQuestionNoNumeric.Value = no;

            CtrlBtnAddQuestionClick?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// The missed-score max is updated before the owner is notified, so any handler sees the
        /// new limit.
        /// </summary>
        private void MScoreNumeric_OnValueChanged(CtrlNumericUpDown arg1, float arg2)
        {
            float score = mScoreNumeric.Value;
            UpdateMissSocreMaxValue(score);
            CtrlBtnAddQuestionClick?.Invoke(this, new EventArgs());
        }

        private void MStartNumberNumeric_OnValueChanged(CtrlNumericUpDown arg1, float arg2)
        {
            float no = mStartNumberNumeric.Value;

            // The result of the check is not used here; the owner is notified either way.
            CheckStartQuestionNo();

            CtrlBtnAddQuestionClick?.Invoke(this, new EventArgs());
        }

        private void MMissedScoreNumeric_OnValueChanged(CtrlNumericUpDown arg1, float arg2)
        {
            CtrlMissingScoreChanged?.Invoke(this, new EventArgs());
        }

        private void MMissedScoreNumeric_OnInputKeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter ends title editing, notifies the owner and validates the missed score. Its
            // code 13 is below 32, so it skips the parse test below.
            if (e.KeyChar == '\r')
            {
                SetEnanleTitleNotifyEvent(e);
                this.mMissedScoreNumeric.CheckValue();
            }
            if (e.KeyChar == ' ')
                e.KeyChar = '\0';
            // A leading '-' on an empty box passes without the parse test.
            if (e.KeyChar == '-' && (sender as TextBox).Text.Length == 0)
                return;
            // A printable key is kept only if the current text with the key appended parses as a
            // double. For example, "1." then "5" gives "1.5" and passes, while "1.5" then "a" is
            // rejected. The test appends at the end whatever the caret position, and sender must
            // be a TextBox.
            if (e.KeyChar > 32)
            {
                try
                {
                    double.Parse((sender as TextBox).Text + e.KeyChar.ToString());
                }
                catch
                {
                    e.KeyChar = '\0';
                }
            }
        }

        private void MStartNumberNumeric_OnInputKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                SetEnanleTitleNotifyEvent(e);
            }
            if (e.KeyChar == ' ')
                e.KeyChar = '\0';
            // Unlike the score inputs, '.' is suppressed here, so only whole numbers can be typed.
            if (e.KeyChar == '.')
                e.KeyChar = '\0';
            if (e.KeyChar == '-' && (sender as TextBox).Text.Length == 0)
                return;
            if (e.KeyChar > 32)
            {
                try
                {
                    double.Parse((sender as TextBox).Text + e.KeyChar.ToString());
                }
                catch
                {
                    e.KeyChar = '\0';
                }
            }
        }

        /// <summary>
        /// Same filtering as the missed score but without CheckValue on Enter; decimals are
        /// allowed.
        /// </summary>
        private void MScoreNumeric_OnInputKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                SetEnanleTitleNotifyEvent(e);
            }
            if (e.KeyChar == ' ')
                e.KeyChar = '\0';
            if (e.KeyChar == '-' && (sender as TextBox).Text.Length == 0)
                return;
            if (e.KeyChar > 32)
            {
                try
                {
                    double.Parse((sender as TextBox).Text + e.KeyChar.ToString());
                }
                catch
                {
                    e.KeyChar = '\0';
                }
            }
        }

        /// <summary>
        /// Integer-only filtering like the start number: spaces and '.' are suppressed.
        /// </summary>
        private void MQuestionNoNumeric_OnInputKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                SetEnanleTitleNotifyEvent(e);
            }
            if (e.KeyChar == ' ')
                e.KeyChar = '\0';
            if (e.KeyChar == '.')
                e.KeyChar = '\0';
            if (e.KeyChar == '-' && (sender as TextBox).Text.Length == 0)
                return;
            if (e.KeyChar > 32)
            {
                try
                {
                    double.Parse((sender as TextBox).Text + e.KeyChar.ToString());
                }
                catch
                {
                    e.KeyChar = '\0';
                }
            }
        }

        private void MMissedScoreNumeric_OnInputLeave()
        {
            // Validates first so the event reports the corrected value.
            this.mMissedScoreNumeric.CheckValue();
            CtrlMissingScoreChanged?.Invoke(this, new EventArgs());
        }

        private void MScoreNumeric_OnInputLeave()
        {
            // Validates and then recomputes the missed-score max from the final score before title
            // editing ends and the owner is notified.
            this.mScoreNumeric.CheckValue();
            UpdateMissSocreMaxValue(mScoreNumeric.Value);
            SetEnanleTitleNotifyEvent(new EventArgs());
        }

        private void MQuestionNoNumeric_OnInputLeave()
        {
            // Validates and notifies the owner, then ends title editing, which raises
            // CtrlBtnAddQuestionClick once more.
            this.mQuestionNoNumeric.CheckValue();
            CtrlBtnAddQuestionClick?.Invoke(this, new EventArgs());
            SetEnanleTitleNotifyEvent(new EventArgs());
        }

        private void MStartNumberNumeric_OnInputLeave()
        {
            this.mStartNumberNumeric.CheckValue();

            // Stops without ending title editing or raising CtrlStartNoQuestionChanged when the
            // check returns false.
            if (!CheckStartQuestionNo())
                return;

            SetEnanleTitle();
            CtrlStartNoQuestionChanged?.Invoke(this, new EventArgs());
        }

        private void dskTitle_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter ends editing, raises CtrlTitleChanged and places the edit button after the
            // measured text width.
            if (e.KeyChar == '\r')
            {
                SetEnableTitleControl(e);
                UpdateEditLocation();
            }

        }

        private void dskTitle_Leave(object sender, EventArgs e)
        {
            // Leaving the box ends editing in the same way as Enter.
            SetEnableTitleControl(e);
            UpdateEditLocation();
        }
        #endregion
    }
}
