/*
 * Shows a finished exercise's statistics in an embedded browser page, which can open per-question
 * details, the answer list and an Excel report. LoadExerciseAnalyView must run before the form is
 * shown: it stores the view that OnLoad, the Load handler and every page callback read, and it
 * wires the delegate that the Load handler binds as nativeServerFunction. The page pulls its data
 * by calling that function. Its [JSFunction] methods reach this form because the form is the
 * browser's global object. Other forms are opened, and this form's closing is announced, through
 * MessageHub messages.
 */
using DSkin.DirectUI;
using Easy.MessageHub;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.AppService.QuestionWork.Dto;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Forms.Manager.Reports;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.FrmPages
{
    public partial class FrmQuestionsAnalyze : FrmBase
    {
        private readonly IClassRecordService _classRecordService;
        private readonly IQuestionService _questionService;
        private readonly ILogService _logService;

        private ExerciseAnalyView _analyView { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This replaces the title set in LoadExerciseAnalyView; with ScoreMode 1 it adds the
            // question count and total score.
            if (_analyView.ScoreMode == 1)
            {
                BaseTitle = (_analyView.WorkName + string.Format(" (共{0}题，共{1}分)", _analyView.QuestionCount, _analyView.TotalScore));
            }
            else
            {
                BaseTitle = _analyView.WorkName;
            }

            BaseGobackInfo = "返回";
            IsShowTitleLogo = true;
        }

        public FrmQuestionsAnalyze(IClassRecordService classRecordService, IQuestionService questionService, ILogService logService)
        {
            InitializeComponent();
            _classRecordService = classRecordService;
            _questionService = questionService;
            _logService = logService;
        }

        private void FrmQuestionsAnalyze_Load(object sender, EventArgs e)
        {
            Width = Screen.PrimaryScreen.WorkingArea.Width;
            BrowserHtml.Location = new Point((Width - BrowserHtml.Width) / 2, 10);
            BrowserHtml.GlobalObject = this;
            // ScoreMode also picks which page to load from HtmlView under the current working
            // directory: the score page for 1, the plain page otherwise.
            if (_analyView.ScoreMode == 1)
            {
                BrowserHtml.LoadFile(Environment.CurrentDirectory + "\\HtmlView\\QuestionAnalyze\\QuestionScoreAnalyze.html");
            }
            else
            {
                BrowserHtml.LoadFile(Environment.CurrentDirectory + "\\HtmlView\\QuestionAnalyze\\QuestionAnalyze.html");
            }
            BrowserHtml.JsBindFun("nativeServerFunction", jsNativeFunctionEvent);
        }

        private jsNativeFunction jsNativeFunctionEvent;

        private long NativeFunction(IntPtr es, long jsObject, long args, int argCount)
        {
            try
            {
                var name = _analyView.WorkName;
                // The name is blanked to a single space only while serializing and then restored,
                // so the page receives every field except the name.
                _analyView.WorkName = " ";
                var analyData = JsonConvert.SerializeObject(_analyView);
                // Backslashes are doubled before quotes are escaped, so the JSON fits inside the
                // single-quoted JavaScript literal; doing it the other way round would double the
                // backslash just added before each quote.
                analyData = analyData.Replace("\\", "\\\\").Replace("'", "\\'");

                BrowserHtml.InvokeJS("showReport('" + analyData + "')");
                _analyView.WorkName = name;
            }
            catch(Exception)
            {

            }
            return 0;
        }

        public void LoadExerciseAnalyView(ExerciseAnalyView data)
        {
            _analyView = data;

            BaseTitle = data.WorkName;

            // Rounds to one decimal with halves away from zero, so 83.25 becomes 83.3, where the
            // default banker's rounding would give 83.2; the caller's object itself is changed.
            data.TotalCorrectRate = Math.Round(data.TotalCorrectRate, 1, MidpointRounding.AwayFromZero);
            data.AverageCorrectRate = Math.Round(data.AverageCorrectRate, 1, MidpointRounding.AwayFromZero);
            data.AverageScore = (float)(Math.Round(data.AverageScore, 1, MidpointRounding.AwayFromZero));

            // Each call adds NativeFunction to the delegate again.
            jsNativeFunctionEvent += NativeFunction;

        }

        [JSFunction]
        public void ShowQuestion(int id)
        {
            try
            {
                var data = new ExerciseView();
                data.ExerciseAnaly = _analyView;

                // For type 0, RecordJsonDetail holds a JSON array with one entry per question, and
                // the matching entry carries its own JSON string, which is deserialized a second
                // time. If no entry has this id, the next access throws, the error is only logged,
                // and no form opens.
                if (_analyView.Type == 0)
                {
                    var url = _classRecordService.GetCloudClassRecordInfo(_analyView.RecordId);

                    var analyResult = JsonConvert.DeserializeObject<ExerciseViewCloudDetail[]>(url.RecordJsonDetail);

                    var result=analyResult.FirstOrDefault(o=>o.QuestionId==id);

                    var analyDetailResult = result.RecordJsonDetail;

                    var detail = JsonConvert.DeserializeObject<ExerciseAnalyDetailsView>(analyDetailResult);

                    data.ExerciseAnalyDetails = detail;

                }
                else
                {
                    var analyDetails = _classRecordService.GetQuestionAnalyDetails(id, _analyView);
                    data.ExerciseAnalyDetails = analyDetails;
                }
                
                MessageHub.Instance.Publish(new FrmManagerEventDatas
                {
                    FrmChangeType = FrmChangeTypes.FrmOpen,
                    FrmType = FrmTypes.FrmQuestionsAnalyzeDetails,
                    Data = data
                });

            }
            catch(Exception e)
            {
                 _logService.WriteErrorLog(typeof (FrmQuestionsAnalyze), e);
            }

        }

        [JSFunction]
        public void ShowAnswer()
        {
            try
            {

                var packageId=_classRecordService.GetPackageIdByRecordName(_analyView.RecordId);
                // The local package is always fetched first; for type 0 it is then replaced by the
                // record's cloud questions.
                var package = _questionService.GetQuestions(packageId, _analyView.QuestionViews);

                if(_analyView.Type==0)
                {
                    package = _questionService.GetCloudQuestions(_analyView.RecordId);
                }

                MessageHub.Instance.Publish(new FrmManagerEventDatas
                {
                    FrmChangeType = FrmChangeTypes.FrmOpen,
                    FrmType = FrmTypes.FrmAnswerList,
                    Data = package 
                });

            }
            catch(Exception e)
            {
                 _logService.WriteErrorLog(typeof (FrmQuestionsAnalyze), e);
            }

        }

        [JSFunction]
        public void DownloadReport()
        {
            try
            {
                var sd = new SaveFileDialog();
                sd.Filter = "Excel（*.xlsx）|*.xlsx";
                sd.RestoreDirectory = true;
                // Colons are stripped because Windows file names cannot contain them.
                sd.FileName = _analyView.WorkName.Trim().Replace(":", "") + "统计报告";
                if (sd.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Deleting first stops the export with a message when an existing file
                        // can't be removed; File.Delete does not throw for a file that doesn't
                        // exist.
                        File.Delete(sd.FileName);
                    }
                    catch (Exception)
                    {
                        new FrmDialog("文件正在被占用").ShowDialog();
                        return;
                    }
                    AnalysisExcelReportManager.Instance.CreateExcel(_analyView, sd.FileName);
                    new FrmDialog("导出完成").ShowDialog();
                }
            }
            catch (Exception exception)
            {
                 _logService.WriteErrorLog(typeof (FrmQuestionsAnalyze), exception);
                 new FrmDialog("导出失败").ShowDialog();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            MessageHub.Instance.Publish(new FrmManagerEventDatas
                                        {
                                            FrmChangeType = FrmChangeTypes.FrmClose,
                                            FrmType = FrmTypes.FrmQuestionsAnalyze
                                        });
        }

    }
}
