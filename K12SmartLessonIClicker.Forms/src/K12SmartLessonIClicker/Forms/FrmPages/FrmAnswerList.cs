/*
 * Shows an exercise's answer key as a grid of numbered answers with a close button underneath.
 * Callers use SetQuestionList(ExerciserResourceDto), which loads the question package through
 * IQuestionService, imports it from the resource's local JSON file when the service has none, and
 * re-reads that file for packages marked as synchronized. It then hands the package to
 * SetQuestionList(LibraryPackageDto). That overload builds the answer labels on a background task
 * and attaches the finished panels to dskpnl_Control through Invoke. The size-change handler keeps
 * the panels fitted, and closing the form publishes a close notification on MessageHub.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DSkin.Controls;
using Easy.MessageHub;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.AppService.LessonResources.Dto;
using K12SmartLessonIClicker.Common;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Forms.ExtendMethod;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Strings.Base.DataCloud;

namespace K12SmartLessonIClicker.Forms.FrmPages
{
    public partial class FrmAnswerList : FrmBase
    {
        /// <summary>
        /// 主题面板
        /// </summary>
        private readonly DSkinPanel bodyPanel = new DSkinPanel();
        /// <summary>
        /// Created once per form and only centred inside bottomPanel, so the size-change handler
        /// can re-centre it at any time.
        /// </summary>
        private readonly DSkinButton button = new DSkinButton();
        private readonly DSkinPanel bottomPanel = new DSkinPanel();

        /// <summary>
        /// Supplies the question packages and persists imported or synced ones; set once by the
        /// constructor.
        /// </summary>
        IQuestionService questionService;
        
        #region 构造函数
        public FrmAnswerList(IQuestionService questionService)
        {
            InitializeComponent();
            // Subscribing here, not in OnLoad, means the handler also runs for size changes made
            // while the form is still being filled.
            dskpnl_Control.SizeChanged += FrmAnswerList_SizeChanged;
            this.questionService = questionService;
        }
        #endregion

        /// <summary>
        /// 加载事件
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Set after base.OnLoad so this text replaces whatever the base form set while
            // loading.
            BaseGobackInfo = "返回列表";
        }

        #region（2022-08-23 ）接入4.0 win10 答案 开始
        /// <summary>
        /// 设置试题项
        /// </summary>
        /// <param name="exerciserResourceDto">练习信息</param>
        public bool SetQuestionList(ExerciserResourceDto exerciserResourceDto)
        {
            try
            {
                LibraryPackageDto package = null;

                package = questionService.GetQuestions(exerciserResourceDto.Id); //获取答案信息
                #region 临时云答案放到本地
                // Fallback used only when the service has no package for this Id and the
                // resource's file exists: the JSON is converted, and the result of AddQuestions
                // replaces the converted object.
                if (package == null && File.Exists(exerciserResourceDto.LocationPath))
                {
                    package = JsonHelper.JsonToEntity<CloudExerciseQuestionJson>(File.ReadAllText(exerciserResourceDto.LocationPath)).ToLibraryPackage(exerciserResourceDto);
                    package.QuestionGroupList.ForEach(p =>
                    {
                        // Blank or whitespace titles and question contents are normalised to empty
                        // strings before the package is stored.
                        if (string.IsNullOrWhiteSpace(p.Title))
                        {
                            p.Title = string.Empty;
                        }
                        p.QuestionList.ForEach(t =>
                        {
                            if (string.IsNullOrWhiteSpace(t.Content))
                            {
                                t.Content = string.Empty;
                            }
                        });
                    });
                    package = questionService.AddQuestions(package, exerciserResourceDto.LocationPath);
                }
                #endregion


                // The resource is fetched again by Id, and its LocationPath is what the
                // synchronized-package check below reads from.
                exerciserResourceDto = questionService.GetLibraryPackageByID(exerciserResourceDto.Id); //临时用于获取内容路径
                #region 云同步到本地临时处理
                // A package flagged as Synchronized is rebuilt from the local file and passed to
                // AsyncQuestions, whose result becomes the package that is shown.
                if (package != null && package.CloudModify == (int)ISCloud.Synchronized && File.Exists(exerciserResourceDto.LocationPath))
                {
                    package = JsonHelper.JsonToEntity<CloudExerciseQuestionJson>(File.ReadAllText(exerciserResourceDto.LocationPath)).ToLibraryPackage(exerciserResourceDto);
                    package = questionService.AsyncQuestions(package, exerciserResourceDto.LocationPath); //同步数据试题项
                }
                #endregion
                // The package may still be null here; the overload then returns false without
                // showing any message.
                return SetQuestionList(package);
            }
            catch (Exception ex)
            {
                // Any exception from loading, parsing or storing is logged and shown as an error
                // dialog, and false is returned.
                K12Logger.Instance().WriteErrorLog(GetType(), ex);
                var f = new FrmDialogs("获取答案失败", ("未能获取到答案信息"), MsgType.Error);
                f.ShowDialog();
                return false;
            }
        }
        #endregion


        /// <summary>
        /// 设置试题项
        /// </summary>
        public bool SetQuestionList(LibraryPackageDto package)
        {
            if (package == null)
            {
                return false;
            }
            // A package whose groups hold no questions at all also returns false, so the grid is
            // never built with zero items.
            if (package.QuestionGroupList.Sum(o => o.QuestionList.Count()) == 0)
            {
                return false;
            }
            // The worker joins the form through Invoke, which needs the handle; callers fill the
            // form before showing it.
            if (!IsHandleCreated) CreateHandle();
            // Layout runs on a worker task, so the true returned below only means the build was
            // started; errors inside the task are only logged.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    var qs = package.QuestionGroupList.SelectMany(p => p.QuestionList);
                    qs.Max(p => p.Answer.Count());
                    var bd = 10;
                    // Rounds the row count up. For example, 23 questions gives 23 / 10 = 2 plus 1
                    // for the remainder 3, which makes 3 rows.
                    var sd = qs.Count() / bd + (qs.Count() % bd == 0 ? 0 : 1);
                    // Each of the 10 columns takes an equal share of the working-area width minus
                    // a 40 px margin. For example, a width of 1920 gives (1920 - 40) / 10 = 188
                    // px.
                    var width = (Screen.PrimaryScreen.WorkingArea.Width - 40) / bd;
                    var height = 30;
                    if (Screen.PrimaryScreen.Bounds.Height >= 1080)
                    {
                        height = 50;
                    }
                    var fontB = new Font("微软雅黑", 28);
                    var fontS = new Font("微软雅黑", 24);
                    var fontV = new Font("微软雅黑", 14);
                    // Screens 1280 px wide or narrower replace all three fonts with smaller sizes.
                    if (Screen.PrimaryScreen.WorkingArea.Width <= 1280)
                    {
                        fontB = new Font("微软雅黑", 18);
                        fontS = new Font("微软雅黑", 10);
                        fontV = new Font("微软雅黑", 6);
                    }
                    // index is the column within the current row (0 to 9), and currentBD is the
                    // row number.
                    int index = 0;
                    int currentBD = 0;
                    #region 兼容低分辨率 2022-11-21 
                    int leftMargin = 20;
                    int topMargin = 25;
                    int heightMargin = 30;
                    // With fewer rows the grid starts lower. For example, 3 rows or fewer use a
                    // top margin of 80, 4 or 5 rows use 50, and larger grids use 25.
                    if (sd <= 3)
                    {
                        topMargin = 80;
                    }
                    else if (sd <= 5)
                    {
                        topMargin = 50;
                    }

                    if (Screen.PrimaryScreen.Bounds.Height >= 1080)
                    {
                        height = 50;
                    }
                    // The vertical gap between rows shrinks on short screens: 20 at 768 px or
                    // less, 25 for a working area of 900 px or less, and 30 otherwise.
                    if (Screen.PrimaryScreen.Bounds.Height <= 768)
                    {
                        heightMargin = 20;
                    }
                    else if (Screen.PrimaryScreen.WorkingArea.Height <= 900)
                    {
                        heightMargin = 25;
                    }
                    #endregion

                    foreach (var group in package.QuestionGroupList)
                    {
                        foreach (var q in group.QuestionList)
                        {
                            DSkinPanel panel = new DSkinPanel();
                            panel.Width = width - 8;
                            panel.Height = height + 10;
                            DSkinLabel lblIndex = new DSkinLabel(), lblAnswer = new DSkinLabel();
                            lblIndex.AutoSize = lblAnswer.AutoSize = false;
                            lblIndex.TextAlign = lblAnswer.TextAlign = ContentAlignment.MiddleLeft;
                            lblAnswer.ForeColor = Color.Green;
                            lblAnswer.Height = lblIndex.Height = panel.Height;
                            lblIndex.AutoSize = lblAnswer.AutoSize = true;
                            // Font pairs depend on answer length. Up to 2 characters, both labels
                            // use the big font; up to 5, the answer drops to the small font;
                            // anything longer uses the small font for the number and the smallest
                            // for the answer.
                            if (q.Answer.Length <= 2)
                            {
                                lblIndex.Font = lblAnswer.Font = fontB;
                            }
                            else if (q.Answer.Length <= 5)
                            {
                                lblIndex.Font = fontB;
                                lblAnswer.Font = fontS;
                            }
                            else
                            {
                                lblIndex.Font = fontS;
                                lblAnswer.Font = fontV;
                            }
                            lblIndex.Text = q.Number + ".";
                            if (q.Type == (int)QuestionType.Judgment)
                            {
                                // For judgment questions, only the answer "1" shows a tick, and
                                // any other value shows a cross.
                                lblAnswer.Text = q.Answer == "1" ? "√" : "×"; //判断题
                            }
                            else
                            {
                                lblAnswer.Text = q.Answer;
                            }
                            panel.Controls.Add(lblIndex);
                            panel.Controls.Add(lblAnswer);
                            // The labels are placed after being added and auto-sized, so their
                            // heights are final when they are centred vertically.
                            lblIndex.Location = new Point(5, (panel.Height - lblIndex.Height) / 2);
                            // The answer label starts 8 px right of the number label's own width,
                            // so long numbers do not overlap the answer.
                            lblAnswer.Location = new Point(lblIndex.Width + 8, (panel.Height - lblAnswer.Height) / 2);
                            bodyPanel.Controls.Add(panel);
                            //兼容低分辨率 2022-11-21 
                            panel.Location = new Point(leftMargin + (index % 10) * width, topMargin + (currentBD) * (height + heightMargin));
                            // After the tenth item in a row, index wraps to 0 and currentBD moves
                            // to the next row. For example, question 11 lands at column 0 of row
                            // 1.
                            index++;
                            if (index > 0 && index % 10 == 0)
                            {
                                currentBD = currentBD + 1;
                                index = 0;
                            }

                        }
                    }
                    //底部
                    #region 底部
                    bottomPanel.Height = 88;
                    bottomPanel.Dock = DockStyle.Bottom;
                    bottomPanel.BackColor = Color.White;
                    //返回按钮
                    button.Width = 151;
                    button.Height = 52;
                    button.Text = "关闭";
                    button.ForeColor = Color.White;
                    button.BaseColor = Color.FromArgb(0, 122, 255); 
                    button.Radius = 10;
                    button.ShowButtonBorder = false;
                    button.Font = new Font("微软雅黑", 18);
                    button.Click += Button_Click;
                    button.IsPureColor = true;
                    #endregion

                    bodyPanel.Dock = DockStyle.Fill;
                    // bodyPanel and bottomPanel are filled off the UI thread and are attached to
                    // dskpnl_Control only inside this Invoke, together with the title update.
                    Invoke(new Action(() =>
                    {
                        BaseTitle = package.Title;
                        bottomPanel.Controls.Add(button);
                        dskpnl_Control.Controls.Add(bottomPanel);

                        dskpnl_Control.Controls.Add(bodyPanel);
                        // The button is centred after bottomPanel has been added and docked, so
                        // its width is the docked width.
                        button.Location = new Point((bottomPanel.Width - button.Width) / 2, (bottomPanel.Height - button.Height) / 2);
                    }));

                }
                catch (Exception ex)
                {
                    K12Logger.Instance().WriteErrorLog(GetType(), ex);
                }
            });
            return true;
        }
        /// <summary>
        /// “关闭
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            // Closing goes through OnClosing, which publishes the close notification.
            Close();
        }

        /// <summary>
        /// 关闭事件
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The notification is published after base.OnClosing, whatever value e.Cancel holds
            // afterwards.
            base.OnClosing(e);
            MessageHub.Instance.Publish(new FrmManagerEventDatas
            {
                FrmChangeType = FrmChangeTypes.FrmClose,
                FrmType = FrmTypes.FrmAnswerList
            });
        }
        /// <summary>
        /// 调整布局
        /// </summary>
        private void FrmAnswerList_SizeChanged(object sender, EventArgs e)
        {
            // The body height leaves 100 px for the bottom area, which is 88 px high, and the
            // button is re-centred for the new width.
            bodyPanel.Width = dskpnl_Control.Width;
            bodyPanel.Height = dskpnl_Control.Height - 100;
            button.Location = new Point((bottomPanel.Width - button.Width) / 2, (bottomPanel.Height - button.Height) / 2);
        }
    }
}
