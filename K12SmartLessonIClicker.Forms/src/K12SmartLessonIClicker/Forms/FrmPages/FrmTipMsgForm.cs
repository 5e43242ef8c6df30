using DSkin.Common;
using DSkin.Controls;
using K12AdapterLibrary.AnswerAdapter;
using K12AdapterLibrary.Models;
using K12SmartLessonIClicker.Forms.Manager;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using Easy.MessageHub;
namespace K12SmartLessonIClicker.Forms.FrmPages
{
    public partial class FrmTipMsgForm : FrmBase
    { 
        #region 参数
        #region 链接label参数
        DSkinHtmlLabel LabTipContent;
        /// <summary>
        /// 字大小
        /// </summary>
        float contentSize = 0;
        private string content1 = "<div style=\"font-size:{0}pt;text-align:center;margin-top:15px \">请进入<span color=\"red\">答题模式</span>，选择<span color=\"red\">“{1}”</span></div>";
        private string content3 = "<div style=\"font-size:{0}pt;text-align:center;margin-top:15px \">请进入<span color=\"red\">批改模式</span>，选择<span color=\"red\">“{1}”</span></div>";
        private string content2 = "<div style=\"font-size:{0}pt;text-align:center;margin-top:15px \">接收不成功，回菜单界面按“？”键，收到提示按“ok”键提交</div>";
        #endregion

        /// <summary>
        /// 题目按钮直径
        /// </summary>
        private int diameter = 30;
        private bool IsAutoClosed = false;
        private bool IsStop = false;
        #endregion

        #region 入口函数
        /// <summary>
        /// 初始化界面
        /// </summary>
        public FrmTipMsgForm()
        {
            InitializeComponent();
            ShowInTaskbar = false;
            dskpnl_Control.SizeChanged += Dskpnl_Control_SizeChanged;
            LabTipContent = new DSkinHtmlLabel();
            LabTipContent.Dock = DockStyle.Fill;
            panel2.Controls.Add(LabTipContent);
        }

        /// <summary>
        /// 加载界面
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            //基类标题
            this.BaseTitle = QuestionAdapterConstant.Title;
            //基类返回显示的文本
            this.BaseGobackInfo = "取消答题";
        }

        /// <summary>
        /// 窗体关闭
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            //通知主界面，答题结束关闭
            if(!IsAutoClosed )
            MessageHub.Instance.Publish(new FrmManagerEventDatas()
            {
                FrmChangeType = FrmChangeTypes.FrmClose,
                FrmType = FrmTypes.FrmTipMsgForm
            });
        }

        private void Dskpnl_Control_SizeChanged(object sender, EventArgs e)
        {
            panel2.Height = 100;
            panel3.Height = dskpnl_Control.Height - panel2.Height;
            panel2.Width = dskpnl_Control.Width;
            panel3.Width = dskpnl_Control.Width;
        }
        #endregion


        #region 根据题目数，生成按钮区域，并设置按钮的大小、颜色

        /// <summary>
        ///  加载问题的基本样式
        /// </summary>
        /// <param name="flag">0为答题，1为批改,2为连接超时</param>
        private void InitViewStyle(int flag)
        {
            contentSize = ConvertPixelsToMMX(LabTipContent.Height);
        }

        /// <summary>
        /// 根据操作标记，显示 提示文本，题目按钮
        /// </summary>
        /// <param name="flag">0为答题，1为批改,2为连接超时</param>
        /// <param name="qusetions">题目集</param>
        /// <param name="content">标题文本</param>
        public void SetTipMsg(int flag, Question[] qusetions, string content = "")
        {
            if (flag == (int)OperationModeEnum.AnswerMode)
            {
                InitializeQuestionButton(qusetions);
                LabTipContent.Text = string.Format(content1, contentSize * 1.2, content);
            }
            else if (flag == (int)OperationModeEnum.MarkMode)
            {
                InitializeQuestionButton(qusetions);
                LabTipContent.Text = string.Format(content3, contentSize * 1.2, content);
            }
            else
            {
                InitViewStyle(1);
                LabTipContent.Text = string.Format(content2, contentSize * 1.2);
            }
        }
        /// <summary>
        /// 初始化试题按钮区域，并设置按钮的大小、颜色
        /// </summary>
        /// <param name="questions">题目集</param>
        private void InitializeQuestionButton(Question[] questions)
        {
            try
            {
                int questionCount = questions?.Count() ?? 0;
                panel3.Controls.Clear();
                InitViewStyle(0);
                if (questions == null) return;

                ComButtonSize(questionCount);

                //按钮大小设置
                float font = ConvertPixelsToMMX(diameter - 15);

                int columnButtonCount = questionCount >= 10 ? 10 : questionCount;
                int dx = 20;

                int diff = 50;
                if (Screen.PrimaryScreen.WorkingArea.Width <= 1280)
                    diff = 5;

                int spanw = (panel2.Width - columnButtonCount * diameter - (columnButtonCount - 1) * diff) / 2;

                for (int i = 0; i < questions.Count(); i++)
                {
                    DSkinButton qButton = new DSkinButton();
                    if (questions[i].bnum > 0)
                        qButton.Text = questions[i].bnum + "." + questions[i].snum;
                    else
                        qButton.Text = questions[i].snum + "";
                    qButton.BaseColor = Color.FromArgb(0, 191, 255); ;
                    qButton.IsPureColor = true;
                    qButton.BackColor = Color.Transparent;
                    qButton.ForeColor = Color.White;
                    qButton.TextAlign = ContentAlignment.MiddleCenter;
                    //设置字体
                    qButton.Font = new System.Drawing.Font("Microsoft YaHei UI", font, System.Drawing.FontStyle.Regular);
                    //设置大小
                    qButton.Width = qButton.Height = diameter;
                    //设置外边距
                    qButton.Margin = new Padding(0, 0, 0, 0);
                    qButton.TextAlign = ContentAlignment.MiddleCenter;
                    //设置圆角半径
                    qButton.Radius = diameter;

                    int num = i / 10;
                    int remidain = i % 10;
                    qButton.Location = new Point(spanw + remidain * qButton.Width + remidain * diff, dx + num * qButton.Height + num * 10);
                    panel3.Controls.Add(qButton);
                }
            }
            catch (Exception ex)
            {
                K12Logger.Instance().WriteErrorLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 计算按钮大小
        /// </summary>
        /// <param name="buttonCount"></param>
        private void ComButtonSize(int buttonCount)
        {
            int minCount = 10;
            int maxDiamater = 90;
            this.diameter = 1;
            if (buttonCount <= minCount)
            {
                //一排10个
                this.diameter = (panel3.Width - 50 * minCount) / minCount;
            }
            else
            {
                this.diameter = maxDiamater;
            }
        }
        #endregion

        #region 辅助功能

        /// <summary>
        /// Convert Pixels to MM (X)
        /// </summary>
        /// <param name="value">Pixel Value</param>
        public float ConvertPixelsToMMX(int value)
        {
            System.Windows.Forms.Panel p = new System.Windows.Forms.Panel();
            Graphics g = Graphics.FromHwnd(p.Handle);
            float dpiX = g.DpiX;
            p.Dispose(); g.Dispose();
            return Convert.ToSingle((value * 25.4) / dpiX);
        }

        public void SetAutoClose()
        {
            Task.Factory.StartNew(()=> {
                Thread.Sleep(5 * 1000);
                if (IsStop)
                    return;
                Invoke(new Action(() => {
                    IsAutoClosed = true;
                    MessageHub.Instance.Publish(new FrmManagerEventDatas()
                    {
                        FrmChangeType = FrmChangeTypes.FrmOpen,
                        FrmType = FrmTypes.FrmStudentListAnswer
                    });
                    Close();
                }));
            });
        }
        #endregion

        /// <summary>
        /// 点击返回事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void dskbtn_Goback_Click(object sender, EventArgs e)
        {
            IsStop = true;
            Form dlogs = new FrmDialogs("是否取消?", "学生已提交的答案不会被保存", MsgType.OkCancel);
            dlogs.TopMost = true;
            dlogs.ShowDialog();
            if(dlogs.DialogResult == DialogResult.Cancel)
            {
                IsAutoClosed = true;
                MessageHub.Instance.Publish(new FrmManagerEventDatas()
                {
                    FrmChangeType = FrmChangeTypes.FrmOpen,
                    FrmType = FrmTypes.FrmStudentListAnswer
                });
                Close(); 
                return;
            }

            AdapterDeviceSender sender1 = new AdapterDeviceSender();
            SendQuestion question = new SendQuestion()
            {
                cmd = 6,
            };
            sender1.Send(question);

            base.dskbtn_Goback_Click(sender, e);
        }
    }
}
