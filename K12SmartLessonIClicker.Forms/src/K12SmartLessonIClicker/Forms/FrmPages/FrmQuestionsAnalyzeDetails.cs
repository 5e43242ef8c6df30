/*
 * Shows a per-question analysis of an exercise in an embedded browser, beside a vertical strip of
 * numbered buttons, one per question. LoadExerciseAnalyDetailsView must run before the form loads,
 * because OnLoad and the Load handler read the views it stores and bind the delegate it sets. On
 * load the form fills the primary screen's working area and picks one of two HTML pages by score
 * mode. It then builds the buttons and clicks the one for the current question. Each click fetches
 * that question's details and passes them to the page's showReport.
 */
using SimpleInjector;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Forms.ExtendMethod;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using Easy.MessageHub;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.AppService.QuestionWork.Dto;
using Newtonsoft.Json;

namespace K12SmartLessonIClicker.Forms.FrmPages
{
    public partial class FrmQuestionsAnalyzeDetails : FrmBase
    {
        #region Properties

        /// <summary>
        /// Current question's details; replaced on every button click and serialized whenever the
        /// page asks for data.
        /// </summary>
        private ExerciseAnalyDetailsView _analyDetailsView { get; set; }
        private ExerciseAnalyView _analyView { get; set; }

        private ExerciseView _exerciseView { get; set; }

        /// <summary>
        /// Bound to the page as nativeServerFunction; stays null unless
        /// LoadExerciseAnalyDetailsView added NativeFunction to it.
        /// </summary>
        private jsNativeFunction jsNativeFunctionEvent;

        #endregion

        #region Ctor

        readonly IClassRecordService _classRecordService;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // base.OnLoad raises Load, whose handler has already clicked the initial question, so
            // the title comes from the freshly fetched details and overrides the one set in
            // LoadExerciseAnalyDetailsView.
            BaseTitle = _analyDetailsView.WorkName;

            BaseGobackInfo = "返回";
            IsShowTitleLogo = true;
        }

        public FrmQuestionsAnalyzeDetails(IClassRecordService classRecordService)
        {
            InitializeComponent();
            _classRecordService = classRecordService;
        }

        #endregion

        #region PrivateMethod

        private void FrmQuestionsAnalyzeDetails_Load(object sender, EventArgs e)
        {
            this.Width = Screen.PrimaryScreen.WorkingArea.Width;
            this.Height = Screen.PrimaryScreen.WorkingArea.Height;
            // Centers the browser horizontally, e.g. working width 1920 and browser width 1333
            // give X = (1920 - 1333) / 2 = 293.
            BrowserHtml.Location = new System.Drawing.Point((this.Width - BrowserHtml.Width) / 2, 20);
            BrowserHtml.Height = this.Height - 160;

            // The question strip sits 11 px to the right of the browser's right edge.
            dskTBQuestionNum.Location = new System.Drawing.Point(BrowserHtml.Location.X + BrowserHtml.Width + 11, 10);
            dskTBQuestionNum.Height = this.Height - 160;

            // On narrow screens the browser loses 90 px of width and is shifted 45 px further
            // left, and the strip is repositioned against the new right edge.
            if (this.Width <= 1024)
            {
                BrowserHtml.Width = BrowserHtml.Width - 90;
                BrowserHtml.Location = new System.Drawing.Point((this.Width - BrowserHtml.Width) / 2 - 45, 20);
                dskTBQuestionNum.Location = new System.Drawing.Point(BrowserHtml.Location.X + BrowserHtml.Width + 11, 10);
            }
            // Exposes this form to the page's script.
            BrowserHtml.GlobalObject = this;
            if (_analyView.ScoreMode == 1)             //答题计分
            {
                BrowserHtml.LoadFile(Environment.CurrentDirectory + "\\HtmlView\\QuestionAnalyze\\QuestionScoreAnalyzeDetial.html");
            }
            else//非答题计分
            {
                BrowserHtml.LoadFile(Environment.CurrentDirectory + "\\HtmlView\\QuestionAnalyze\\QuestionAnalyzeDetial.html");

            }

            // The page calls nativeServerFunction to request data, and NativeFunction answers by
            // pushing the current details through showReport.
            BrowserHtml.JsBindFun("nativeServerFunction", jsNativeFunctionEvent);
            FlowLayoutPanelHelper.SetPanelScrollBarStyle(dskTBQuestionNum);
            LoadQuestionNumList();
            // Each button's Name holds a QuestionId, so this selects the question the view was
            // opened with; if none matches, no button is highlighted.
            foreach (Control item in this.dskTBQuestionNum.Controls)
            {
                if (item is DSkinButton)
                {
                    var btnItem1 = item as DSkinButton;
                    if (btnItem1.Name == this._analyDetailsView.QuestionId.ToString())
                    {
                        Item_Click(item, null);
                        dskTBQuestionNum.ScrollControlIntoView(btnItem1);
                        break;
                    }
                }

            }
        }


        private void LoadQuestionNumList()
        {
            // Above 12 questions the strip is 92 px wide, 22 px more than the 70 px buttons.
            if (this._analyDetailsView.Questions.Count() > 12)
                this.dskTBQuestionNum.Width = 92;
            else
                this.dskTBQuestionNum.Width = 70;
            foreach (var questionStructureViewDto in this._analyDetailsView.Questions)
            {
                DSkinButton btnItem1 = new DSkinButton();
                btnItem1.Text = questionStructureViewDto.Number.ToString();
                btnItem1.AutoSize = true;
                btnItem1.IsPureColor = true;
                btnItem1.BaseColor = System.Drawing.Color.Transparent;
                btnItem1.Font = new Font("微软雅黑", 22.5f);
                btnItem1.ForeColor = Color.Silver;
                btnItem1.Width = 70;
                btnItem1.Height = 60;
                btnItem1.ButtonBorderColor = Color.Transparent;
                btnItem1.ShowButtonBorder = true;
                btnItem1.Click += Item_Click;
                // Item_Click and the Load handler both parse this back into the QuestionId.
                btnItem1.Name = questionStructureViewDto.QuestionId.ToString();
                dskTBQuestionNum.Controls.Add(btnItem1);
            }
        }

        void Item_Click(object sender, EventArgs e)
        {
            // Clears every button's highlight so that only the clicked one is marked.
            CancelTabItemStyle();
            DSkinButton item = sender as DSkinButton;
            item.ForeColor = Color.FromArgb(98, 180, 251);
            item.ButtonBorderWidth = 1;
            item.ButtonBorderColor = Color.FromArgb(98, 180, 251);
            item.ShowButtonBorder = true;
            item.Radius = 4;
            // When Type is 0, the record's RecordJsonDetail is a JSON list of per-question
            // entries. The entry with this QuestionId carries its own nested details JSON.
            if (this._analyView.Type == 0)
            {
                var cloudDto = JsonConvert.DeserializeObject<List<ExerciseViewCloudDetail>>(_classRecordService.GetCloudClassRecordInfo(_analyView.RecordId).RecordJsonDetail).FirstOrDefault(o => o.QuestionId == Convert.ToInt32(item.Name));
                var cloudJson = cloudDto.RecordJsonDetail;
                _analyDetailsView = JsonConvert.DeserializeObject<ExerciseAnalyDetailsView>(cloudJson);
            }
            else
            {
                _analyDetailsView = _classRecordService.GetQuestionAnalyDetails(Convert.ToInt32(item.Name), this._analyView);
            }

            var jsonData = JsonConvert.SerializeObject(_analyDetailsView);
            // JsonConvert.ToString with a single-quote delimiter turns the JSON into an escaped,
            // single-quoted JS string literal, so showReport receives text rather than an object.
            this.BrowserHtml.InvokeJS("showReport(" + JsonConvert.ToString(jsonData, '\'') + ")");
        }

        private void CancelTabItemStyle()
        {
            foreach (Control item in this.dskTBQuestionNum.Controls)
            {
                // Compares exact types, so only plain DSkinButton instances are reset.
                if (item.GetType() == typeof(DSkinButton))
                {
                    (item as DSkinButton).ForeColor = Color.FromArgb(229, 229, 229);
                    (item as DSkinButton).ButtonBorderColor = Color.Transparent;
                    (item as DSkinButton).ButtonBorderWidth = 0;
                }
            }
        }

        #endregion

        #region PublicMethod
        /// <summary>
        /// Stores the views and hooks NativeFunction onto the delegate. It must be called before
        /// the form is shown.
        /// </summary>
        public void LoadExerciseAnalyDetailsView(ExerciseView data)
        {
            _exerciseView = data;
            _analyView = data.ExerciseAnaly;
            _analyDetailsView = data.ExerciseAnalyDetails;
            BaseTitle = _analyView.WorkName;
            jsNativeFunctionEvent += NativeFunction;
        }

        #endregion

        #region NativeFunction
        /// <summary>
        /// Ignores the arguments passed from script, re-sends the current details and returns 0.
        /// </summary>
        long NativeFunction(IntPtr es, long jsObject, long args, int argCount)
        {
            var jsonData = JsonConvert.SerializeObject(_analyDetailsView);
            this.BrowserHtml.InvokeJS("showReport(" + JsonConvert.ToString(jsonData, '\'') + ")");
            return 0;
        }
        #endregion

        private void FrmQuestionsAnalyzeDetails_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Tells message-hub subscribers that this form type is closing.
            MessageHub.Instance.Publish(new FrmManagerEventDatas
            {
                FrmChangeType = FrmChangeTypes.FrmClose,
                FrmType = FrmTypes.FrmQuestionsAnalyzeDetails

            });
        }
    }
}
