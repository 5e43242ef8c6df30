/*
 * Shows a scrollable per-question report for a package. Each group that has questions gets a grey
 * header, and each question gets a row with its number and a rate badge. SetQuestions rebuilds the
 * panel and looks up each question's correct rate in the optional usage list by question id; rows
 * without a match show a placeholder. The flow panel is created in its field initialiser and added
 * by the constructor, and its SizeChanged handler keeps every child 30 pixels narrower than the
 * panel. CtrlDistributeQuestionOption builds a row from the values passed to its constructor and
 * moves its badge to the right edge whenever it is resized.
 */
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.AppService.ClassRecord.Dto;
using K12SmartLessonIClicker.Common.Base.Common;
using K12SmartLessonIClicker.Forms.ExtendMethod;
using K12SmartLessonIClicker.Forms.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.UserControls
{
    public class CtrlDistributeQuestionList : DSkinUserControl
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created here rather than in InitializeComponent; the constructor sets its properties,
        /// docks it and adds it to this control.
        /// </summary>
        private DSkinFlowLayoutPanel listBox = new DSkinFlowLayoutPanel();

        public CtrlDistributeQuestionList()
        {
            InitializeComponent();
            listBox.AutoScroll = true;
            // 设置空间属性
            this.listBox.Padding = new Padding(0);
            // 注册事件，以便动态设置控件的宽度
            this.listBox.SizeChanged += ListBox_SizeChanged;

            this.listBox.Dock = DockStyle.Fill;
            this.Controls.Add(this.listBox);
            this.Load += CtrlDistributeQuestionList_Load;
        }

        /// <summary>
        /// 其他信息
        /// </summary>
        private void CtrlDistributeQuestionList_Load(object sender, EventArgs e)
        {
            this.listBox.SetPanelScrollBarStyle();
        }

        /// <summary>
        /// 设置问题
        /// </summary>
        public void SetQuestions(LibraryPackageDto package, List<UseQuestionDto> useQuestions = null)
        {
            // Old headers and rows are removed first, so calling this again replaces the report
            // rather than appending to it.
            this.listBox.Controls.Clear();

            foreach (var group in package.QuestionGroupList)
            {
                // A group with no questions gets neither a header nor rows.
                if (group.QuestionList.Count > 0)
                {
                    // 获取Name
                    string questionGroupName = group.Title;
                    if (string.IsNullOrWhiteSpace(questionGroupName))
                    {
                        // A blank title falls back to the description of the group's QType. Either
                        // way the header reads as order, a dot, then the name, for example
                        // "2.Single choice".
                        questionGroupName = EnumHelper.GetDescription(group.QType);
                    }
                    // 创建行头
                    CreateHeader(listBox, group.Order + "." + questionGroupName);

                    // 创建题目
                    foreach (var question in group.QuestionList)
                    {
                        string correctRate = string.Empty;
                        // With no usage list every row gets an empty rate, which the row displays
                        // as the placeholder.
                        if (useQuestions != null)
                        {
                            // 获取问题
                            var useQuestion = useQuestions.FirstOrDefault(p => p.QuestionId == question.Id);
                            if (useQuestion != null)
                            {
                                // A CorrectRate of 85 is shown as "85%".
                                correctRate = useQuestion.CorrectRate.ToString() + "%";
                            }
                        }
                        // The scored flag only selects the caption under the rate in the row's
                        // badge.
                        CreateOption(listBox, question.Number.ToString(), correctRate, package.IsScore == 1);
                    }
                }
            }
        }

        private void ListBox_SizeChanged(object sender, EventArgs e)
        {
            var listBox = sender as DSkinFlowLayoutPanel;
            if (listBox == null) return;
            // 手动使子项跟随容器大小变化
            foreach (var item in listBox.Controls)
            {
                (item as Control).Width = listBox.Width - 30;
            }
        }

        /// <summary>
        /// 创建选项
        /// </summary>
        private void CreateOption(DSkinFlowLayoutPanel listBox, string num,string correct,bool isSocre)
        {
            // Each question row is 70 pixels tall with a one-pixel light bottom border that
            // separates consecutive rows.
            CtrlDistributeQuestionOption ctrl = new CtrlDistributeQuestionOption(num, correct, isSocre);
            ctrl.Height = 70;
            ctrl.Borders.BottomColor = Color.FromArgb(229, 229, 229);
            ctrl.Borders.BottomWidth = 1;
            ctrl.Width = listBox.Width - 30;
            ctrl.Margin = new Padding(0); ;
            ctrl.DMargin = new Padding(0); ;
            listBox.Controls.Add(ctrl);
        }

        #region 事件

        #region 绘制代码

        /// <summary>
        /// 创建标题
        /// </summary>
        private void CreateHeader(DSkinFlowLayoutPanel listBox, string header)
        {
            // Header rows are 50 pixels tall with a darker grey fill than the question rows, and
            // the text is indented 10 pixels from the left.
            DSkin.Controls.DSkinLabel label = new DSkin.Controls.DSkinLabel();
            label.AutoSize = false;
            label.Text = header;
            label.BackColor = Color.FromArgb(229, 229, 229);
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.TextInnerPadding = new Padding(10, 0, 0, 0);
            label.Height = 50;
            label.Width = listBox.Width - 30;
            label.Margin = new Padding(0);
            label.DMargin = new Padding(0);
            listBox.Controls.Add(label);
        }
        #endregion

        #endregion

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
            this.SuspendLayout();
            this.Name = "CtrlQuestionList";
            this.Size = new System.Drawing.Size(519, 394);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Holds a header text with a list of Item entries; the list starts empty.
        /// </summary>
        public class GroupItem
        {
            public GroupItem(string name)
            {
                this.Header = name;
                this.Items = new List<Item>();
            }

            public string Header { get; set; }
            public List<Item> Items { get; set; }
        }

        /// <summary>
        /// Holds a single name string.
        /// </summary>
        public class Item
        {
            public Item(string name)
            {
                this.Name = name;
            }
            public string Name { get; set; }
        }
    }

    /// <summary>
    /// One report row: the question number on the left and, near the right edge, a rounded badge
    /// that shows the rate above a caption. The row is built once from its constructor arguments
    /// and cannot be updated with new data.
    /// </summary>
    public class CtrlDistributeQuestionOption : DSkin.Controls.DSkinBaseControl
    {
        private string number;
        private string correct;
        private bool isSocre;
        private DuiButton mRateControl;
        private System.ComponentModel.IContainer components = null;
        public CtrlDistributeQuestionOption(string number,string correct,bool isSocre)
        {
            InitializeComponent();
            // 设置数据
            this.number = number;
            this.correct = correct;
            this.isSocre = isSocre;
            // 设置大小
            this.SizeChanged += CtrlQuestionOption_SizeChanged;
            // The build step is called directly, so it runs once with the 408x65 size set by
            // InitializeComponent. The badge therefore starts at x 408-68-15=325, y (65-50)/2=7.
            // When the caller then sets the height to 70 and its own width, the SizeChanged
            // handler moves the badge to y 10 and to the new right edge.
            this.CtrlQuestionOption_Load(null, null);
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void CtrlQuestionOption_Load(object sender, EventArgs e)
        {
            // 设置背景
            this.BackColor = Color.FromArgb(249, 249, 249);

            // 创建题号
            DuiLabel textBox = new DuiLabel();
            textBox.Text = number + ".";
            textBox.AutoSize = false;
            // Docked left, so the number label keeps the row's height and stays 50 pixels wide.
            textBox.Dock = DockStyle.Left;
            textBox.Height = base.Height;
            textBox.TextInnerPadding = new Padding(10, 0, 0, 0);
            textBox.TextAlign = ContentAlignment.MiddleLeft;
            textBox.Width = 50;
            textBox.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.DUIControls.Add(textBox);

            // 创建按钮
            mRateControl = new DuiButton();
            mRateControl.Radius = 3;
            mRateControl.Height = 50;
            mRateControl.Width = 68;
            // 设置颜色
            mRateControl.ShowButtonBorder = false;
            mRateControl.IsPureColor = true;
            mRateControl.BaseColor = Color.FromArgb(229, 229, 229);
            mRateControl.BackColor = Color.FromArgb(229, 229, 229);
            // 设置位置
            mRateControl.Location = new Point(this.Width - mRateControl.Width - 15, (this.Height - mRateControl.Height) / 2);
            // 创建按钮里面的标签
            DuiLabel labelRate = new DuiLabel();
            labelRate.AutoSize = true;
            // An empty or blank rate is shown as the placeholder "- -%".
            labelRate.Text = string.IsNullOrWhiteSpace(correct) ? "- -%" : correct;
            labelRate.Font = new System.Drawing.Font("微软雅黑", 16F);
            labelRate.ForeColor = Color.White;
            labelRate.Width = mRateControl.Width;
            labelRate.TextAlign = ContentAlignment.MiddleCenter;
            // Inside the 50-pixel badge the large rate text sits at y 5, and the small caption
            // below it sits at y 33.
            labelRate.Location = new Point(0, 5);
            // 创建按钮里面标签
            DuiLabel labelName = new DuiLabel();
            labelName.AutoSize = true;
            labelName.Text =isSocre? "得分率" : "正确率";
            labelName.Font = new System.Drawing.Font("微软雅黑", 8F);
            labelName.ForeColor = Color.White;
            labelName.Width = mRateControl.Width;
            labelName.TextAlign = ContentAlignment.MiddleCenter;
            labelName.Location = new Point(0, 33);

            mRateControl.Controls.Add(labelRate);
            mRateControl.Controls.Add(labelName);
            this.DUIControls.Add(mRateControl);
        }

        private void CtrlQuestionOption_SizeChanged(object sender, EventArgs e)
        {
            // Skips the move until the build step has created the badge.
            if (mRateControl == null) return;
            mRateControl.Location = new Point(this.Width - mRateControl.Width - 15, (this.Height - mRateControl.Height) / 2);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives the row its initial 408x65 size, which the build step uses to place the badge
        /// before the caller resizes the row.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "CtrlQuestionOption";
            this.Size = new System.Drawing.Size(408, 65);
        }
    }
}
