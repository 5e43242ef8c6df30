/*
 * Drives one question-type block of an exercise: a numbered, editable title, a question-count
 * stepper, a start-number stepper and a per-question score stepper laid out by the designer. Each
 * stepper button changes its text box within a fixed range. When a limit is hit it shows a topmost
 * warning dialog instead; otherwise it raises CtrlBtnAddQuestionClick so the host can re-read the
 * values. Title editing is switched on by the edit button through IsEdit, and switched off by
 * clicking the block, leaving the title or pressing Enter in any box. SetQuestionNum reads
 * IsScore, so IsScore must be set before it is called.
 */
using DSkin.Controls;
using K12SmartLessonIClicker.Forms.Properties;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Common;
using System;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.UserControls
{
    public partial class CtrlAddQuestionType_backup : DSkinUserControl
    {
        #region 属性
        /// <summary>
        /// 是否允许小题分
        /// </summary>
        public bool IsScore { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            // Returns the title trimmed, while the setter stores the value as given;
            // SetQuestionNum writes the trimmed text back.
            get { return dskTitle.Text.Trim(); }
            set { dskTitle.Text = value; }
        }

        /// <summary>
        /// 习题分
        /// </summary>
        public float Score
        {
            // Parses the score box on every read and throws if the box does not hold a number, for
            // example when it is empty.
            get { return float.Parse(dsktxtScore.Text.Trim()); }
            set { dsktxtScore.Text = value.ToString(); }
        }

        /// <summary>
        /// 第几个该类型的习题
        /// </summary>
        public int BNum { get; private set; }

        /// <summary>
        /// 题目起始默认序号
        /// </summary>
        public int StartNum
        {
            // Parsed on every read like Score, so box text that is not an integer throws here.
            get { return int.Parse(dsktxtSrartNumber.Text.Trim()); }
            set { dsktxtSrartNumber.Text = value.ToString(); }
        }

        /// <summary>
        /// 题目类型
        /// </summary>
        public QuestionType QuestionType { get; private set; }

        /// <summary>
        /// Backing field for IsEdit; writes should go through the property so the title box's look
        /// follows it.
        /// </summary>
        private bool _isEdit;

        /// <summary>
        /// 是否是编辑状态
        /// </summary>
        public bool IsEdit
        {
            get { return _isEdit; }
            set
            {
                // The field is stored before the call because UpdateEditStatus reads _isEdit, not
                // the value. The call uses Invoke, so the control's window handle must already
                // exist.
                _isEdit = value;
                UpdateEditStatus();
            }
        }
        #endregion
        /// <summary>
        /// 添加题目类型
        /// </summary>
        /// <param name="type"></param>
        public CtrlAddQuestionType_backup(QuestionType type)
        {
            InitializeComponent();
            QuestionType = type;
            dskTitle.BringToFront();
        }

        private void dskbtnMinus_Click(object sender, EventArgs e)
        {
            int count;
            // A failed parse leaves count at 0, which is then handled like the lower bound below.
            int.TryParse(dsktxtCount.Text, out count);
            if (count >= 1)
            {
                count--;
            }
            // Trace: "1" becomes 0 and "" stays 0, so both show the warning and return with the
            // box text unchanged and no event raised; "5" becomes "4" and the event fires.
            if (count < 1)
            {
                var f = new FrmDialogs("新建习题", "题目数量必须大于0", MsgType.Warn);
                f.TopMost = true;
                f.ShowDialog();
                return;
            }
            dsktxtCount.Text = count.ToString();
            if (CtrlBtnAddQuestionClick != null)
                CtrlBtnAddQuestionClick(this, e);
        }

        private void dskbtnAdd_Click(object sender, EventArgs e)
        {
            int count;
            int.TryParse(dsktxtCount.Text, out count);
            // The upper bound of 100 matches the box's three-character limit: "99" becomes "100",
            // "100" shows the warning, and unparsable text counts as 0 and becomes "1".
            if (count < 100)
            {
                count++;
            }
            else
            {
                var f = new FrmDialogs("新建习题", "请确认题目数量不超过100题", MsgType.Warn);
                f.TopMost = true;
                f.ShowDialog();
                return;
            }
            dsktxtCount.Text = count.ToString();
            if (CtrlBtnAddQuestionClick != null)
                CtrlBtnAddQuestionClick(this, e);
        }


        private void dskbtnNumMinus_Click(object sender, EventArgs e)
        {
            // Unlike the count stepper this uses int.Parse, so empty or non-numeric text throws
            // instead of counting as 0.
            int num = int.Parse(dsktxtSrartNumber.Text);
            // At 1 the value stays 1 with no warning, yet the text is rewritten and the event
            // still fires. Only a value already below 1, such as a typed "0" that becomes -1,
            // reaches the warning.
            if (num != 1)
            {
                num--;
            }
            if (num < 1)
            {
                var f = new FrmDialogs("新建习题", "起始题号必须大于0", MsgType.Warn);
                f.TopMost = true;
                f.ShowDialog();
                return;
            }
            dsktxtSrartNumber.Text = num.ToString();
            if (CtrlBtnAddQuestionClick != null)
                CtrlBtnAddQuestionClick(this, e);
        }

        private void dskbtnNumAdd_Click(object sender, EventArgs e)
        {
            int num = int.Parse(dsktxtSrartNumber.Text);
            // The bound of 99 fits the box's two-character limit: "98" becomes "99", and "99"
            // shows the warning.
            if (num < 99)
            {
                num++;
            }
            else
            {
                var f = new FrmDialogs("新建习题", "起始题号必须小于100", MsgType.Warn);
                f.TopMost = true;
                f.ShowDialog();
                return;
            }
            dsktxtSrartNumber.Text = num.ToString();
            if (CtrlBtnAddQuestionClick != null)
                CtrlBtnAddQuestionClick(this, e);
        }

        private void dskbtnEdit_Click(object sender, EventArgs e)
        {
            IsEdit = true;
        }

        private void dskbtnDel_Click(object sender, EventArgs e)
        {
            if (CtrlBtnDeleteQuestionClick != null)
                CtrlBtnDeleteQuestionClick(this, e);
        }

        /// <summary>
        /// 设置编号
        /// </summary>
        public void SetQuestionNum(int num)
        {
            // The helper's result becomes the numeral prefix, followed by the Chinese enumeration
            // comma.
            var strNum = ConvertNumHelper.ConvertNumberToChina(num);
            dsklblTitle.Text = strNum + "、";
            // Reassigning through the Title getter trims surrounding spaces from the stored title.
            dskTitle.Text = Title;
            BNum = num;
            // Only the first block shows the start-number stepper and its label. Their container
            // panel's visibility is not changed here.
            if (num == 1)
            {
                dskpanelSrartNum.Visible = true;
                dsklblSrartNum.Visible = true;
            }
            else
            {
                dskpanelSrartNum.Visible = false;
                dsklblSrartNum.Visible = false;
            }

            #region 是否允许小题分
            // Without per-question scores, the start-number group moves into the score group's
            // spot at (190, 39) and the score group is hidden. Otherwise the start-number group
            // returns to its designer position and the score group is shown.
            if (!IsScore)
            {
                dskpnlStartNum.Location = dskpnlScore.Location;
                dskpnlScore.Visible = false;
            }
            else
            {
                dskpnlStartNum.Location = new System.Drawing.Point(378, 39);
                dskpnlScore.Visible = true;
            }
            #endregion
        }

        /// <summary>
        /// 获取题目数量
        /// </summary>
        /// <returns></returns>
        public int GetQuestionCount()
        {
            // Plain int.Parse, so this throws if the count box holds no integer, such as when it
            // is empty.
            return int.Parse(this.dsktxtCount.Text);
        }


        private void UpdateEditStatus()
        {
            // The enable and disable switch runs through Invoke on the control's thread.
            Invoke(new Action(() =>
            {
                if (_isEdit)
                {
                    // Enabling the box, outlining it and selecting all its text lets the user type
                    // over the whole title at once.
                    dskTitle.Enabled = true;
                    dskTitle.Borders.AllWidth = 1;
                    dskTitle.Borders.AllColor = System.Drawing.Color.Black;
                    dskTitle.Focus();
                    dskTitle.SelectAll();
                }
                else
                {
                    // Restores the disabled, borderless look the designer gives the title box.
                    dskTitle.Enabled = false;
                    dskTitle.Borders.AllWidth = 0;
                    dskTitle.Borders.AllColor = System.Drawing.Color.Transparent;
                }
            }));
        }

        private void dskpnlTop_Click(object sender, EventArgs e)
        {
            SetEnanleTitle(e);
        }

        /// <summary>
        /// Shared end-of-edit step for block clicks, leaving the title, and Enter in any box. It
        /// disables the title only when it is currently enabled, then always raises
        /// CtrlBtnAddQuestionClick.
        /// </summary>
        private void SetEnanleTitle(EventArgs e)
        {
            if (dskTitle.Enabled)
            {
                dskTitle.Enabled = false;
                dskTitle.Borders.AllWidth = 0;
                dskTitle.Borders.AllColor = System.Drawing.Color.Transparent;
            }
            // Both boxes end up enabled after this disable-then-enable sequence.
            this.dsktxtCount.Enabled = false;
            this.dsktxtSrartNumber.Enabled = false;
            this.dsktxtCount.Enabled = true;
            this.dsktxtSrartNumber.Enabled = true;
            if (CtrlBtnAddQuestionClick != null)
                CtrlBtnAddQuestionClick(this, e);
        }


        private void dskTitle_Leave(object sender, EventArgs e)
        {
            SetEnanleTitle(e);
        }

        private void CtrlAddQuestionType_Click(object sender, EventArgs e)
        {
            SetEnanleTitle(e);
        }

        private void dsktxtCount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter ends editing and notifies the host; the key itself still passes the filter
            // below, since 13 is not above 32.
            if (e.KeyChar == (char)13)
            {
                SetEnanleTitle(e);
            }
            // Spaces and decimal points are swallowed by turning the key into NUL, which the later
            // checks also skip.
            if (e.KeyChar == (char)32)
            {
                e.KeyChar = (char)0;
            }
            if (e.KeyChar == (char)46)//禁止输入小数
            {
                e.KeyChar = (char)0;
            }
            // A minus sign is accepted only into an empty box, and then it bypasses the parse
            // check.
            if (e.KeyChar == (char)45 && ((TextBox)sender).Text.Length == 0)//第一个字符
                return;
            // Every other printable key is kept only if the current text with the key appended
            // parses as a number. With "12", typing '5' gives "125" and is kept, while 'a' gives
            // "12a" and is dropped. The key is checked as if appended at the end, wherever the
            // caret is, and control keys such as Backspace pass untouched.
            if (e.KeyChar > (char)32)
            {
                try
                {
                    double.Parse(((TextBox)sender).Text + e.KeyChar);
                }
                catch
                {
                    e.KeyChar = (char)0;
                }
            }
        }

        /// <summary>
        /// Same filter as the count box, applied to the start number.
        /// </summary>
        private void dsktxtSrartNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                SetEnanleTitle(e);
            }
            if (e.KeyChar == (char)32)
            {
                e.KeyChar = (char)0;
            }
            if (e.KeyChar == (char)46)//禁止输入小数
            {
                e.KeyChar = (char)0;
            }
            if (e.KeyChar == (char)45 && ((TextBox)sender).Text.Length == 0)//第一个字符
                return;
            if (e.KeyChar > (char)32)
            {
                try
                {
                    double.Parse(((TextBox)sender).Text + e.KeyChar);
                }
                catch
                {
                    e.KeyChar = (char)0;
                }
            }
        }

        private void dskTitle_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter ends title editing the same way as leaving the box.
            if (e.KeyChar == (char)13)
            {
                SetEnanleTitle(e);
            }
        }

        #region 委托
        public delegate void CtrlBtnAddQuestionHandle(object sender, EventArgs e);

        /// <summary>
        /// Raised after each accepted stepper change and after every end-of-edit step, with this
        /// control as the sender.
        /// </summary>
        public event CtrlBtnAddQuestionHandle CtrlBtnAddQuestionClick;
        public delegate void CtrlBtnDeleteQuestionHandle(object sender, EventArgs e);

        /// <summary>
        /// Raised only by the delete button; the host decides what deletion does.
        /// </summary>
        public event CtrlBtnDeleteQuestionHandle CtrlBtnDeleteQuestionClick;
        public delegate void CtrlClassRecordEditHandle(object sender, EventArgs e);

        public event CtrlClassRecordEditHandle CtrlClassRecordEdit;
        #endregion


        private void btnScoreMinus_Click(object sender, EventArgs e)
        {
            // The score steps by 0.5, a value float holds exactly, so repeated steps do not drift.
            float score = float.Parse(dsktxtScore.Text);
            if (score > 0)
            {
                score -= 0.5f;
            }
            // The lower bound is 0.5: "1" becomes "0.5", while "0.5" becomes 0 and shows the
            // warning, leaving the text unchanged.
            if (score < 0.5)
            {
                var f = new FrmDialogs("新建习题", "小题分必须大于0.5", MsgType.Warn);
                f.TopMost = true;
                f.ShowDialog();
                return;
            }
            this.dsktxtScore.Text = score.ToString();
            if (CtrlBtnAddQuestionClick != null)
                CtrlBtnAddQuestionClick(this, e);
        }

        private void btnScoreAdd_Click(object sender, EventArgs e)
        {
            var score = float.Parse(dsktxtScore.Text);
            // The upper bound is 20: "19.5" becomes "20", and "20" shows the warning.
            if (score < 20)
            {
                score += 0.5f;
            }
            else
            {
                var f = new FrmDialogs("新建习题", "起小题分必须小于20", MsgType.Warn);
                f.TopMost = true;
                f.ShowDialog();
                return;
            }
            dsktxtScore.Text = score.ToString();
            if (CtrlBtnAddQuestionClick != null)
                CtrlBtnAddQuestionClick(this, e);
        }

        /// <summary>
        /// Same filter as the other boxes, except that the decimal point is allowed, so values such
        /// as "1.5" can be typed. The designer starts this box disabled.
        /// </summary>
        private void dsktxtScore_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                SetEnanleTitle(e);
            }
            if (e.KeyChar == (char)32)
            {
                e.KeyChar = (char)0;
            }

            if (e.KeyChar == (char)45 && ((TextBox)sender).Text.Length == 0)//第一个字符
                return;
            if (e.KeyChar > (char)32)
            {
                try
                {
                    double.Parse(((TextBox)sender).Text + e.KeyChar);
                }
                catch
                {
                    e.KeyChar = (char)0;
                }
            }
        }
    }
}
