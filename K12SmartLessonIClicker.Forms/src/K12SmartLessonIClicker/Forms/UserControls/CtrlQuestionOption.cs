/*
 * Renders one question as a row: a number label followed by answer buttons laid out from left to
 * right, with the chosen answer read back through GetRightAnswer. Call InitData once after
 * construction. It copies the DTO fields, picks the set of buttons by question type, and passes a
 * running X position, starting at 55, through the loader methods. Each answer button's Tag holds
 * its selection state: 1 means selected, and 0 or no Tag means not selected. GetRightAnswer finds
 * the buttons by name prefix and reads those Tags. When no answer is preset, plus and minus
 * buttons let the user add or remove the last lettered option.
 */
using DSkin.DirectUI;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.UserControls
{
    public partial class CtrlQuestionOption : DSkin.Controls.DSkinUserControl
    {
        #region 题目属性
        /// <summary>
        /// 题目类型
        /// </summary>
        public int QuestionType { get; private set; }
        /// <summary>
        /// 正确答案
        /// </summary>
        public string RightAnswer { get; private set; }
        /// <summary>
        /// 选项个数
        /// </summary>
        public int OptionCount { get; private set; }
        /// <summary>
        /// 是否设置答案
        /// </summary>
        public bool IsSetAnswer { get; private set; }

        /// <summary>
        /// 习题ID
        /// </summary>
        public Int64 Id { get; private set; }

        /// <summary>
        /// 题号
        /// </summary>
        public int Number { get; private set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; private set; }
        /// <summary>
        /// 解析
        /// </summary>
        public string Explain { get; private set; }

        private string selectedBtnName = string.Empty;

        #endregion

        public CtrlQuestionOption()
        {
            InitializeComponent();
        }

        public void InitData(QuestionResourceDto dto, bool isSetAnswer)
        {
            this.Id = dto.Id;
            this.Number = dto.Number;
            this.QuestionType = dto.Type;
            this.OptionCount = dto.Options;
            this.RightAnswer = dto.Answer;
            this.IsSetAnswer = isSetAnswer;
            this.Content = dto.Content;
            this.Explain = dto.Explain;
            // A zero option count from the DTO falls back to four lettered options.
            if (dto.Options == 0)
            {
                OptionCount = 4;
            }

            // The label takes a fixed 60 by 53 area, and the first button starts at X 55, just
            // inside it.
            LabelNumber.Text = dto.Number.ToString() + "、";
            LabelNumber.Size = new Size(60, 53);
            // The same value is used for each button's width, height and corner radius.
            int btnSize = 32;
            int leftPint = 55;

            // A judgement builds the true/false pair, single and multiple choice build lettered
            // options, and any other type leaves only the number label.
            if (dto.Type == (int)QuestionTypeEnum.Judgment)
            {
                this.LoadJudgeButton(btnSize, ref leftPint);
            }
            else if (dto.Type == (int)QuestionTypeEnum.SingleOptions || dto.Type == (int)QuestionTypeEnum.MultipleOptions)
            {
                LoadSelectButton(btnSize, dto.Type, ref leftPint);
                // The plus and minus buttons are added only when no right answer is preset. They
                // land after the last option because LoadSelectButton has already advanced
                // leftPint past it.
                if (string.IsNullOrEmpty(this.RightAnswer))
                {
                    LoadControlButton(btnSize, ref leftPint);
                }
            }
        }
        /// <summary>
        /// 加载选择题按钮(默认4个)
        /// </summary>
        private void LoadSelectButton(int btnSize, int qType, ref int leftX)
        {
            int topY = 11;
            // Letters start at 'A' and go up by one per option, so four options give A to D and
            // the names BtnSelectA to BtnSelectD. BtnControl_MouseClick and GetRightAnswer both
            // depend on these names.
            char currentOption = (char)System.Text.ASCIIEncoding.ASCII.GetBytes("A")[0];
            for (int i = 0; i < OptionCount; i++)
            {
                int tempX = btnSize;
                DuiButton btn = this.CreateButton("BtnSelect" + currentOption, currentOption.ToString(), tempX, btnSize,
                    btnSize, Color.FromArgb(74, 74, 74), Color.FromArgb(255, 255, 255), 1);

                //加载答案
                if (!string.IsNullOrEmpty(RightAnswer) && RightAnswer.Contains(currentOption.ToString()))
                {
                    btn.ForeColor = Color.White;
                    btn.Font = new System.Drawing.Font("微软雅黑", 11F);
                    btn.BaseColor = Color.FromArgb(76, 217, 100);
                    btn.ButtonBorderColor = Color.FromArgb(76, 217, 100);
                    selectedBtnName = "BtnSelect" + currentOption;
                    btn.Tag = 1;
                }

                btn.Location = new Point(leftX, topY);
                btn.MouseClick += BtnSelect_MouseClick;
                this.DUIControls.Add(btn);
                currentOption = (char)((byte)currentOption + 1);
                // Each option takes 32 + 18 = 50 pixels. Starting from 55, four options sit at 55,
                // 105, 155 and 205, and leftX ends at 255, which is where the plus button goes.
                leftX += (btn.Width + 18);
            }
        }

        /// <summary>
        /// Only multiple-choice clicks change anything here: each click flips the Tag between 1
        /// (green) and 0 (grey). Clicks on a single-choice row change nothing, so its answer stays
        /// as it was preset.
        /// </summary>
        private void BtnSelect_MouseClick(object sender, DuiMouseEventArgs e)
        {
            var btnSender = sender as DuiButton;
            if (QuestionType == (int)QuestionTypeEnum.MultipleOptions)
            {
                // Convert.ToInt32 turns a null Tag into 0, so a button that was never selected
                // counts as unselected.
                if (Convert.ToInt32(btnSender.Tag) == 1)
                {
                    btnSender.ForeColor = Color.FromArgb(74, 74, 74);
                    btnSender.BaseColor = Color.White;
                    btnSender.BackColor = Color.White;
                    btnSender.HoverColor = Color.Transparent;
                    btnSender.PressColor = Color.Transparent;
                    btnSender.ButtonBorderColor = Color.FromArgb(74, 74, 74);
                    btnSender.Tag = 0;
                }
                else
                {
                    btnSender.ForeColor = Color.White;
                    btnSender.BaseColor = Color.FromArgb(76, 217, 100);
                    btnSender.ButtonBorderColor = Color.FromArgb(76, 217, 100);
                    btnSender.HoverColor = Color.FromArgb(76, 217, 100);
                    btnSender.PressColor = Color.FromArgb(76, 217, 100);
                    btnSender.Tag = 1;
                }
            }

        }

        /// <summary>
        /// 加载主观题按钮 暂放 默认全选  代填空题控制
        /// </summary>
        private void LoadSubjectiveButton(ref int leftX)
        {

        }

        /// <summary>
        /// 加载判断题按钮
        /// </summary>
        private void LoadJudgeButton(int btnSize, ref int leftX)
        {
            int topY = 11;

            // X stands for false and matches answer "0"; √ stands for true and matches "1". Only
            // the button that matches RightAnswer starts green with Tag 1, so any other answer
            // value leaves both buttons unselected.
            DuiButton btnError = this.CreateButton("BtnJudgeError", "X", btnSize, btnSize, btnSize, Color.FromArgb(74, 74, 74), Color.FromArgb(255, 255, 255), 1);
            btnError.ForeColor = Color.FromArgb(74, 74, 74);
            btnError.Location = new Point(leftX, topY);
            btnError.MouseClick += BtnJudge_MouseClick;
            if (RightAnswer == "0")
            {
                btnError.ForeColor = Color.White;
                btnError.BaseColor = Color.FromArgb(76, 217, 100);
                btnError.ButtonBorderColor = Color.FromArgb(76, 217, 100);
                btnError.Tag = 1;
            }
            else
            {
                btnError.ForeColor = Color.FromArgb(74, 74, 74);
                btnError.BaseColor = Color.FromArgb(255, 255, 255);
                btnError.ButtonBorderColor = Color.FromArgb(74, 74, 74);
            }
            this.DUIControls.Add(btnError);
            // The two judgement buttons are only 10 pixels apart, so √ sits at X 87 when the row
            // starts at 55.
            leftX += (btnSize + 10);

            DuiButton btnCorrect = this.CreateButton("BtnJudgeCorrect", "√", btnSize, btnSize, btnSize, Color.FromArgb(74, 74, 74), Color.FromArgb(255, 255, 255), 1);
            btnCorrect.ForeColor = Color.FromArgb(74, 74, 74);
            btnCorrect.Location = new Point(leftX, topY);
            btnCorrect.MouseClick += BtnJudge_MouseClick;
            if (RightAnswer == "1")
            {
                btnCorrect.ForeColor = Color.White;
                btnCorrect.BaseColor = Color.FromArgb(76, 217, 100);
                btnCorrect.ButtonBorderColor = Color.FromArgb(76, 217, 100);
                btnCorrect.Tag = 1;
            }
            else
            {
                btnCorrect.ForeColor = Color.FromArgb(74, 74, 74);
                btnCorrect.BaseColor = Color.FromArgb(255, 255, 255);
                btnCorrect.ButtonBorderColor = Color.FromArgb(74, 74, 74);
            }
            this.DUIControls.Add(btnCorrect);
        }

        /// <summary>
        /// Works like a radio pair: clicking either button selects it with Tag 1 and clears the
        /// other to Tag 0. Clicking the button that is already selected keeps it selected.
        /// </summary>
        private void BtnJudge_MouseClick(object sender, DuiMouseEventArgs e)
        {
            var judgeBtn = sender as DuiButton;
            // Both buttons are looked up by the names given in LoadJudgeButton, so those names
            // must stay in step.
            var btnCorrect = this.DUIControls["BtnJudgeCorrect"] as DuiButton;
            var btnError = this.DUIControls["BtnJudgeError"] as DuiButton;
            if (judgeBtn.Name == "BtnJudgeCorrect")
            {
                btnCorrect.ForeColor = Color.White;
                btnCorrect.BaseColor = Color.FromArgb(76, 217, 100);
                btnCorrect.ButtonBorderColor = Color.FromArgb(76, 217, 100);
                this.DUIControls["BtnJudgeCorrect"].Tag = 1;

                btnError.BaseColor = Color.FromArgb(255, 255, 255);
                this.DUIControls["BtnJudgeError"].Tag = 0;
                
                btnError.ForeColor = Color.FromArgb(74, 74, 74);
                btnError.ButtonBorderColor = Color.FromArgb(74, 74, 74);
            }
            else
            {
                btnCorrect.ButtonBorderColor = Color.FromArgb(74, 74, 74);
                btnCorrect.BaseColor = Color.FromArgb(255, 255, 255);
                btnCorrect.ForeColor = Color.FromArgb(74, 74, 74);
                this.DUIControls["BtnJudgeCorrect"].Tag = 0;

                btnError.ForeColor = Color.White;
                btnError.BaseColor = Color.FromArgb(76, 217, 100);
                btnError.ButtonBorderColor = Color.FromArgb(76, 217, 100);
                this.DUIControls["BtnJudgeError"].Tag = 1;
            }
        }

        private void LoadControlButton(int btnSize, ref int leftX)
        {
            int topPoint = 11;

            // The plus and minus buttons use the same 32-pixel size as the options, with an
            // 18-pixel gap between them.
            DuiButton btnAdd = this.CreateButton("BtnAdd", "+", btnSize, btnSize, btnSize, Color.FromArgb(98, 180, 251), Color.FromArgb(255, 255, 255), 1);
            btnAdd.Location = new Point(leftX, topPoint);
            btnAdd.ForeColor = Color.FromArgb(98, 180, 251);
            btnAdd.HoverColor = Color.Transparent;
            btnAdd.PressColor = Color.Transparent;
            btnAdd.MouseClick += BtnControl_MouseClick;
            this.DUIControls.Add(btnAdd);
            leftX += (btnSize + 18);

            DuiButton btnReduce = this.CreateButton("BtnReduce", "-", btnSize, btnSize, btnSize, Color.FromArgb(98, 180, 251), Color.FromArgb(255, 255, 255), 1);
            btnReduce.Location = new Point(leftX, topPoint);
            btnReduce.ForeColor = Color.FromArgb(98, 180, 251);
            btnReduce.HoverColor = Color.Transparent;
            btnReduce.PressColor = Color.Transparent;
            btnReduce.MouseClick += BtnControl_MouseClick;
            this.DUIControls.Add(btnReduce);
            // Sets the starting limits: with 2 or fewer options the minus button is hidden, and
            // with 8 or more the plus button is hidden and minus moves into its place so no gap is
            // left.
            if (OptionCount <= 2)
            {
                btnReduce.Enabled = false;
                btnReduce.Visible = false;
            }
            else if (OptionCount >= 8)
            {
                btnAdd.Enabled = false;
                btnAdd.Visible = false;
                btnReduce.Location = btnAdd.Location;
            }
            else
            {
                btnReduce.Enabled = true;
                btnReduce.Visible = true;
                btnAdd.Enabled = true;
                btnAdd.Visible = true;
            }
        }

        /// <summary>
        /// Adds or removes the last lettered option and moves the plus and minus buttons so they
        /// stay right after it.
        /// </summary>
        private void BtnControl_MouseClick(object sender, DuiMouseEventArgs e)
        {
            char charStart = (char)System.Text.ASCIIEncoding.ASCII.GetBytes("A")[0];

            var reduceBtn = this.DUIControls["BtnReduce"];
            var addBtn = this.DUIControls["BtnAdd"];
            if ((sender as DuiButton).Name.Equals("BtnAdd"))
            {
                // With OptionCount 4, this finds BtnSelectD ('A' + 3), and the next line makes the
                // new letter 'E' ('A' + 4).
                var originalBtn = this.DUIControls["BtnSelect" + ((char)(byte)(charStart + (OptionCount - 1)))] as DuiButton;
                charStart = (char)(byte)(charStart + OptionCount);


                // The new option copies its size and radius from the current last option and goes
                // 18 pixels to the right of it. It has no Tag, so it starts unselected.
                DuiButton newBtn = this.CreateButton("BtnSelect" + charStart, charStart.ToString(), originalBtn.Width, originalBtn.Height,
                    originalBtn.Radius, Color.FromArgb(74, 74, 74), Color.FromArgb(255, 255, 255), 1);
                newBtn.Location = new Point(originalBtn.Left + originalBtn.Width + 18, originalBtn.Top);
                newBtn.MouseClick += BtnSelect_MouseClick;
                this.DUIControls.Add(newBtn);

                addBtn.Location = new Point(newBtn.Left + newBtn.Width + 18, addBtn.Top);
                reduceBtn.Location = new Point(addBtn.Left + addBtn.Width + 18, reduceBtn.Top);
                OptionCount += 1;
            }
            else
            {
                // With OptionCount 5, the letter becomes 'E' ('A' + 4), so BtnSelectE is removed
                // and the plus button moves into its old X position, closing the gap.
                charStart = (char)(byte)(charStart + OptionCount - 1);
                var originBtn = this.DUIControls["BtnSelect" + charStart] as DuiButton;
                this.DUIControls.Remove(originBtn);

                addBtn.Location = new Point(originBtn.Left, addBtn.Top);
                reduceBtn.Location = new Point(addBtn.Left + addBtn.Width + 18, reduceBtn.Top);
                OptionCount -= 1;
            }

            // The limits are checked again after every change. At 8 options the plus button is
            // hidden and minus takes its place; at 2 the minus button is hidden.
            if (OptionCount >= 8)
            {
                this.DUIControls["BtnAdd"].Enabled = false;
                this.DUIControls["BtnAdd"].Visible = false;
                this.DUIControls["BtnReduce"].Location = this.DUIControls["BtnAdd"].Location;
            }
            else
            {
                if (OptionCount <= 2)
                {
                    this.DUIControls["BtnReduce"].Enabled = false;
                    this.DUIControls["BtnReduce"].Visible = false;
                }
                else
                {
                    // When coming back down from 8, plus is still hidden and minus is sitting in
                    // its slot. Minus is moved 18 pixels past plus before both are shown again.
                    if (!this.DUIControls["BtnAdd"].Visible)
                    {
                        this.DUIControls["BtnReduce"].Left = this.DUIControls["BtnAdd"].Left + this.DUIControls["BtnAdd"].Width + 18;
                    }
                    this.DUIControls["BtnAdd"].Enabled = true;
                    this.DUIControls["BtnReduce"].Enabled = true;
                    this.DUIControls["BtnAdd"].Visible = true;
                    this.DUIControls["BtnReduce"].Visible = true;
                }
            }
        }

        /// <summary>
        /// Builds one answer or control button with grey 11-point text. The plus and minus buttons
        /// get 20-point bold text and nudged padding instead.
        /// </summary>
        private DuiButton CreateButton(string btnName, string btnText, int btnWidth, int btnHeight, int radius, Color borderColor, Color baseColor, int borderWidth)
        {
            DuiButton btn = new DuiButton();
            btn.Name = btnName;
            btn.Text = btnText;
            btn.TextAlign = ContentAlignment.MiddleCenter;
            btn.TextInnerPadding = new Padding(-3, 0, 0, 0);
            btn.IsPureColor = true;

            btn.Size = new Size(btnWidth, btnHeight);
            btn.Radius = radius;
            btn.ButtonBorderWidth = borderWidth;
            btn.BaseColor = baseColor;
            btn.ButtonBorderColor = borderColor;

            btn.BackgroundImageLayout = ImageLayout.Center;
            btn.ForeColor = Color.FromArgb(74, 74, 74);
            btn.Font = new System.Drawing.Font("微软雅黑", 11F);

            if (btnText == "+" || btnText == "-")
            {
                btn.Font = new System.Drawing.Font("微软雅黑", 20F, FontStyle.Bold);
                btn.TextInnerPadding = new Padding(-3, -3, 0, 0);
                if (btnText == "+")
                {
                    btn.TextInnerPadding = new Padding(-3, -1, 0, 0);
                }
            }

            // IsSetAnswer must already be set before any button is created, which InitData does
            // before it calls the loaders. Otherwise every button would be made read-only.
            if (!this.IsSetAnswer)
            {
                btn.Enabled = false;
            }
            return btn;
        }

        /// <summary>
        /// 获取正确答案
        /// </summary>
        /// <returns></returns>
        public string GetRightAnswer()
        {
            // Collects the buttons whose names start with the prefix for the question type and
            // whose Tag is not zero. If none are selected, or the question type builds no buttons,
            // the result is an empty string.
            string answerStr = string.Empty;
            string findStr = string.Empty;
            if (this.QuestionType == (int)QuestionTypeEnum.Judgment)
            {
                findStr = "BtnJudge";
            }
            else
            {
                findStr = "BtnSelect";
            }

            foreach (var item in this.DUIControls)
            {
                if (item.Name.StartsWith(findStr) && Convert.ToInt32(item.Tag) != 0)
                {
                    if (QuestionType == (int)QuestionTypeEnum.SingleOptions)
                    {
                        // A single-choice question returns the first selected letter it finds.
                        answerStr = item.Text;
                        break;
                    }
                    else if (QuestionType == (int)QuestionTypeEnum.MultipleOptions)
                    {
                        // Letters are joined in the order the controls were added, which is letter
                        // order, so selecting A and C gives "AC".
                        answerStr += item.Text;
                    }
                    else
                    {
                        // Only judgement questions reach this branch, and they map √ to "1" and X
                        // to "0", matching the values LoadJudgeButton checks.
                        answerStr = item.Text == "√" ? "1" : "0";
                        break;
                    }
                }
            }

            return answerStr;
        }
    }
}
