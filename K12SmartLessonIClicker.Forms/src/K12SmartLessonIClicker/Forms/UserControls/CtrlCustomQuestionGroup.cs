/*
 * Builds a scrollable, top-down list of question groups from a library package. Each group gets a
 * grey title label, followed by one answer-option control per question, all inside a single flow
 * panel. LoadQuestionGroup rebuilds everything from the package. LoadQuestionGroupOptionByPrevious
 * keeps the existing option controls in their old order and creates new ones only when the package
 * has more questions than before. The last package loaded is kept so SetChildrenTitle can rewrite
 * a group title later. Labels and option controls share the panel, so every method that walks it
 * filters children by type.
 */
using DSkin.DirectUI;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.Common.Base.Common;
using K12SmartLessonIClicker.Forms.ExtendMethod;
using K12SmartLessonIClicker.Forms.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.UserControls
{
    public class CtrlCustomQuestionGroup : DSkin.Controls.DSkinUserControl
    {
        private string localPath;
        /// <summary>
        /// The package last passed to either load method. SetChildrenTitle reads each group's order
        /// and score from it, and does nothing while it is still null.
        /// </summary>
        private LibraryPackageDto currentLibraryPackage;
        private System.ComponentModel.IContainer components = null;
        private CtrlFlowLayout LayoutQuetionGroup;

        public CtrlCustomQuestionGroup()
        {
            InitializeComponent();
            this.Load += CtrlCustomQuestionGroup_Load;
        }

        private void CtrlCustomQuestionGroup_Load(object sender, EventArgs e)
        {

            LayoutQuetionGroup.SetPanelScrollBarStyle();
        }

        /// <summary>
        /// 装载问题主键包为自定义答题问题组
        /// </summary>
        public void LoadQuestionGroup(LibraryPackageDto data)
        {
            currentLibraryPackage = data;
            var xx = JsonConvert.SerializeObject(data);
            // Clearing removes the old labels and option controls from the panel before the new
            // ones are added in group order.
            LayoutQuetionGroup.Controls.Clear();
            int questionNumber = 0;
            //准备绑定数据
            foreach (var item in data.QuestionGroupList)
            {
                //创建标题
                DSkin.Controls.DSkinLabel label = new DSkin.Controls.DSkinLabel();
                label.Margin = new Padding(0);
                label.Padding = new Padding(0);
                label.AutoSize = false;

                // 显示那种类型的文本信息
                if (data.IsScore == 1)
                {
                    // A scored package adds the group's score total to the title. For example,
                    // order 1, title "Choice" and a GetScoreSum of 10 give " 1、Choice (共10分)".
                    label.Text = string.Format(" {0}、{1} (共{2}分)", item.Order, item.Title, item.GetScoreSum(data.Type));
                }
                else
                {
                    label.Text = " " + item.Order + "、" + item.Title;
                }
                // The width is taken from this control at load time, so each title spans the panel
                // as it is laid out then.
                label.Size = new System.Drawing.Size(this.Width, 30);
                label.Font = new System.Drawing.Font("微软雅黑", 10F);
                label.TextAlign = ContentAlignment.MiddleLeft;
                label.BackColor = Color.White;
                label.ForeColor = Color.FromArgb(136, 136, 136);

                LayoutQuetionGroup.Controls.Add(label);
                foreach (var ques in item.QuestionList)
                {
                    var question01_list_group = new CtrlQuestionOption();
                    // Type 0 is rewritten to 1 on the question object itself before InitData, so
                    // the caller's package also carries the change.
                    if (ques.Type == 0)
                    {
                        //问卷调查有可能会类型为0
                        ques.Type = 1;
                    }
                    question01_list_group.InitData(ques, isSetAnswer: true);

                    LayoutQuetionGroup.Controls.Add(question01_list_group);
                    questionNumber++;
                }
            }

            Invalidate();
        }

        /// <summary>
        /// 装载问题主键包为自定义答题问题组
        /// </summary>
        public void LoadQuestionGroupOptionByPrevious(LibraryPackageDto data)
        {
            currentLibraryPackage = data;
            var xx = JsonConvert.SerializeObject(data);

            // 创建一个队列存储
            Queue<CtrlQuestionOption> questionQueue = new Queue<CtrlQuestionOption>();
            // Collects the current option controls in panel order before the panel is cleared,
            // skipping the title labels.
            foreach (object item in LayoutQuetionGroup.Controls)
            {
                if (item is CtrlQuestionOption)
                {
                    questionQueue.Enqueue(item as CtrlQuestionOption);
                }
            }

            LayoutQuetionGroup.Controls.Clear();
            int questionNumber = 0;
            //准备绑定数据
            foreach (var item in data.QuestionGroupList)
            {
                //创建标题
                DSkin.Controls.DSkinLabel label = new DSkin.Controls.DSkinLabel();
                label.Margin = new Padding(0);
                label.Padding = new Padding(0);
                label.AutoSize = false;


                // 显示那种类型的文本信息
                if (data.IsScore == 1)
                {
                    label.Text = string.Format(" {0}、{1} (共{2}分)", item.Order, item.Title, item.GetScoreSum(data.Type));
                }
                else
                {
                    label.Text = " " + item.Order + "、" + item.Title;
                }
                label.Size = new System.Drawing.Size(this.Width, 30);
                label.Font = new System.Drawing.Font("微软雅黑", 10F);
                label.TextAlign = ContentAlignment.MiddleLeft;
                label.BackColor = Color.White;
                label.ForeColor = Color.FromArgb(136, 136, 136);

                LayoutQuetionGroup.Controls.Add(label);
                foreach (var ques in item.QuestionList)
                {
                    CtrlQuestionOption question01_list_group = null;
                    // 取出来随便用一个
                    if (questionQueue.Count > 0)
                    {
                        question01_list_group = questionQueue.Dequeue();
                    }
                    else
                    {
                        // The type 0 to 1 rewrite happens only here, for questions that get a
                        // freshly created control.
                        if (ques.Type == 0)
                        {
                            //问卷调查有可能会类型为0
                            ques.Type = 1;
                        }
                        question01_list_group = new CtrlQuestionOption();
                        question01_list_group.InitData(ques, isSetAnswer: true);
                    }
                    LayoutQuetionGroup.Controls.Add(question01_list_group);
                    questionNumber++;
                }
            }

            Invalidate();
        }

        /// <summary>
        /// 清除问题组
        /// </summary>
        public void ClearQuestionGroup()
        {
            LayoutQuetionGroup.Controls.Clear();
        }

        /// <summary>
        /// 取得结果
        /// </summary>
        /// <returns></returns>
        public List<QuestionResourceDto> GetQuestionAnswers()
        {
            // Walks the panel in order and skips the labels, so the list follows question order
            // across all groups. It is empty when nothing is loaded or the panel was cleared.
            List<QuestionResourceDto> ResourceList = new List<QuestionResourceDto>();
            foreach (var item in LayoutQuetionGroup.Controls)
            {
                var rightAnser = item as CtrlQuestionOption;
                if (rightAnser != null)
                {
                    // 如果是问题选项
                    ResourceList.Add(new QuestionResourceDto()
                    {
                        Id = rightAnser.Id,
                        Number = rightAnser.Number,
                        Answer = rightAnser.GetRightAnswer(),
                        Options = rightAnser.OptionCount,
                        Content = rightAnser.Content,
                        Explain = rightAnser.Explain,
                    });
                }
            }
            return ResourceList;
        }

        /// <summary>
        /// Replaces the text of the group at index while keeping its order number and score suffix.
        /// Index counts only title labels, which line up one to one with QuestionGroupList because
        /// each load method adds one label per group. A negative index passes the count check and
        /// then throws on the list lookup.
        /// </summary>
        public void SetChildrenTitle(int index, string title)
        {
            if (currentLibraryPackage == null) return;
            List<DSkin.Controls.DSkinLabel> labelCtrls = new List<DSkin.Controls.DSkinLabel>();
            foreach (var item in LayoutQuetionGroup.Controls)
            {
                if (item is DSkin.Controls.DSkinLabel)
                    labelCtrls.Add(item as DSkin.Controls.DSkinLabel);
            }
            if (labelCtrls.Count > index)
            {
                // 显示那种类型的文本信息
                var questionGroup = currentLibraryPackage.QuestionGroupList[index];
                var labelCtrl = labelCtrls[index];
                if (currentLibraryPackage.IsScore == 1)
                {
                    labelCtrl.Text = string.Format(" {0}、{1} (共{2}分)", questionGroup.Order, title, questionGroup.GetScoreSum(currentLibraryPackage.Type));
                }
                else
                {
                    labelCtrl.Text = " " + questionGroup.Order + "、" + title;
                }
            }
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
        /// The panel matches the control's 660x559 size and is anchored on all four sides, so it
        /// stretches with the control. It flows top-down without wrapping, which stacks titles and
        /// questions in one column.
        /// </summary>
        private void InitializeComponent()
        {
            this.LayoutQuetionGroup = new CtrlFlowLayout();
            this.SuspendLayout();
            // 
            // LayoutQuetionGroup
            // 
            this.LayoutQuetionGroup.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.LayoutQuetionGroup.AutoScroll = true;
            this.LayoutQuetionGroup.BackColor = Color.Transparent;
            this.LayoutQuetionGroup.BitmapCache = false;
            this.LayoutQuetionGroup.FlowDirection = FlowDirection.TopDown;
            this.LayoutQuetionGroup.Location = new Point(0, 0);
            this.LayoutQuetionGroup.Margin = new Padding(0);
            this.LayoutQuetionGroup.Name = "LayoutQuetionGroup";
            this.LayoutQuetionGroup.RightBottom = null;
            this.LayoutQuetionGroup.Size = new System.Drawing.Size(660, 559);
            this.LayoutQuetionGroup.TabIndex = 2;
            this.LayoutQuetionGroup.WrapContents = false;
            // 
            // CtrlCustomQuestionGroup
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(241, 241, 241);
            this.Controls.Add(this.LayoutQuetionGroup);
            this.Margin = new Padding(0);
            this.Name = "CtrlCustomQuestionGroup";
            this.Size = new System.Drawing.Size(660, 559);
            this.ResumeLayout(false);
        }
    }
}
