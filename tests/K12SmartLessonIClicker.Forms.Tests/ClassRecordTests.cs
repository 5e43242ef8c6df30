using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DSkin.Controls;
using Easy.MessageHub;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.AppService.QuestionWork.Dto;
using K12SmartLessonIClicker.Common;
using K12SmartLessonIClicker.Data.Platform;
using K12SmartLessonIClicker.EntityFramework.Entities;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Forms.FrmPages;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Forms.Manager.Reports;
using K12SmartLessonIClicker.Forms.UserControls;
using K12SmartLessonIClicker.Strings;
using Newtonsoft.Json.Linq;
using NPOI.XSSF.UserModel;
using Xunit;

namespace K12SmartLessonIClicker.Forms.Tests
{
    /// <summary>
    /// The statistics screens (records per class, upload, analysis, single question, Excel report,
    /// delete), reached as ManagerFrmPages opens them, after signing in through the program's services
    /// and saving an answered exercise as FrmStudentListAnswer.StopAnswer saves it. The screens live on
    /// one UI thread of their own, where all service calls of these tests run too, and what they await
    /// comes back there: Mono's WindowsFormsSynchronizationContext posts to the thread that first
    /// created one, so it isn't installed there while these tests run.
    /// </summary>
    [Collection("program")]
    public class ClassRecordTests : IDisposable
    {
        public ClassRecordTests()
        {
            OnUi(() => WindowsFormsSynchronizationContext.AutoInstall = false);
            OnUiAsync(SignIn);
        }

        [Fact]
        public void TheRecordListShowsLocalAndCloudRecordsByDay()
        {
            var recordId = SaveAnsweredRecord("列表练习");
            var list = OpenRecords();
            var rows = WaitFor(() => Rows(list).Any(p => p.Type == 0 && p.ClassRecordId == 4001) && Rows(list).Any(p => p.Type == 1 && p.ClassRecordId == recordId) ? Rows(list) : null);

            // each row sits under the header of its day: today's local record, the cloud's of 2026-12-10
            OnUi(() =>
            {
                string day = null;
                foreach (Control item in Flow(list).Controls)
                {
                    day = item is CtrlClassRecord ? day : (string)item.Tag;
                    Assert.Equal(day, item.Tag);
                }
                return 0;
            });
            Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), rows.First(p => p.ClassRecordId == recordId).Tag);
            Assert.Equal("20261210", rows.First(p => p.ClassRecordId == 4001).Tag);
        }

        [Fact]
        public void OpeningTheRecordsUploadsTheLocalOneWhichIsThenListedOnce()
        {
            var recordId = SaveAnsweredRecord("上传练习");
            var list = OpenRecords();
            WaitFor(() => Service.GetUnUploadClassRecordList((int)ForeignKeyIdCache.CurrentClassRoomId).Any(p => p.ClassRecordId == recordId) ? null : "uploaded");
            CloseScreens();

            list = OpenRecords();
            var hash = OnUi(() => Records.Repository<Tb_ClassRecord>().First(p => p.Id == recordId).Hash);
            WaitFor(() => Records.Repository<Tb_CloudRecord>().First(p => p.Hash == hash));
            var rows = WaitFor(() => Rows(list).Any(p => p.Type == 0 && p.ClassRecordId == 4001) ? Rows(list) : null);
            Assert.Single(rows, p => p.ClassRecordId == recordId && p.Type == 1);
            Assert.DoesNotContain(rows, p => p.Type == 0 && OnUi(() => Records.Repository<Tb_CloudRecord>().First(c => c.CloudId == p.ClassRecordId).Hash) == hash);
        }

        [Fact]
        public void ALocalRecordOpensTheScoredAnalysisPageWithItsNumbers()
        {
            var recordId = SaveAnsweredRecord("分析练习");
            // the first opening after a login: nothing has filled the roster cache yet
            OnUi(() => { ClassLoginDataCache.StudentListCache.Clear(); return 0; });
            var browser = Browser(OpenAnalysis(OpenRecords(), recordId, 1));

            Assert.EndsWith("\\HtmlView\\QuestionAnalyze\\QuestionScoreAnalyze.html", browser.LoadedFile);
            // the page asks for its data when loaded
            var report = Report(browser);
            Assert.Equal(OnUi(() => Records.Repository<Tb_ClassRecord>().First(p => p.Id == recordId).CreateTime.ToString("yyyy-MM-dd HH:mm")), (string)report["WorkTime"]);
            Assert.Equal(new[] { "01", "02" }, report["Students"].Select(p => (string)p["Number"]));
            Assert.Equal(4.5, (double)report["AverageScore"]);
            Assert.Equal(6, (double)report["TotalScore"]);
            Assert.Equal(66.7, (double)report["TotalCorrectRate"]);
            Assert.Equal(new[] { 1, 0, 0, 1 }, new[] { "Rate90Count", "Rate80Count", "Rate60Count", "Rate00Count" }.Select(p => (int)report[p]));
            Assert.Equal(new[] { 100.0, 75, 50 }, report["Questions"].Select(p => (double)p["ScoreRate"]));
            Assert.Equal(new[] { "张三", "李四", "王五" }, report["StudentViews"].Select(p => (string)p["Name"]));
            Assert.Equal("王五", (string)report["NoCommitNames"]);
        }

        [Fact]
        public void AQuestionOfTheAnalysisOpensItsDetailsPage()
        {
            var recordId = SaveAnsweredRecord("单题练习");
            var analysis = Browser(OpenAnalysis(OpenRecords(), recordId, 1));
            var questions = OnUi(() => Service.GetQuestionWorkView(recordId).Questions);
            OnUi(() => analysis.CallJSFunction("ShowQuestion", (int)questions[1].QuestionId));

            var details = WaitFor(() => Application.OpenForms.OfType<FrmQuestionsAnalyzeDetails>().FirstOrDefault());
            var browser = Browser(details);
            Assert.EndsWith("\\HtmlView\\QuestionAnalyze\\QuestionScoreAnalyzeDetial.html", browser.LoadedFile);
            var detail = Report(browser);
            Assert.Equal(2, (int)detail["QuestionNumber"]);
            Assert.Equal(new[] { "A", "B", "C", "D", "未作答" }, detail["OptionAnaly"].Select(p => (string)p["Option"]));
            Assert.Equal(new[] { 2, 0, 1, 0, 1 }, detail["OptionAnaly"].Select(p => (int)p["StudentCount"]));
            Assert.Equal(new[] { 1, 0, 1, 0, 0 }, detail["OptionAnaly"].Select(p => (int)p["IsRight"]));

            // the question column switches to another question
            OnUi(() => { ((Button)details.Controls.Find(questions[2].QuestionId.ToString(), true).Single()).PerformClick(); return 0; });
            Assert.Equal(new[] { "√", "X", "未作答" }, Report(browser)["OptionAnaly"].Select(p => (string)p["Option"]));
        }

        [Fact]
        public void TheExcelReportHoldsTheFourSheetsWithTheNumbersOfTheAnalysis()
        {
            var recordId = SaveAnsweredRecord("报告练习");
            // answered on another day: the report's 时间 is the class time, not the export time
            OnUi(() => { Records.Repository<Tb_ClassRecord>().First(p => p.Id == recordId).CreateTime = new DateTime(2026, 12, 1, 8, 5, 0); return Records.Commit(); });
            var analysis = OpenAnalysis(OpenRecords(), recordId, 1);
            var file = Path.Combine(Path.GetTempPath(), "i9-report-" + Guid.NewGuid().ToString("N") + ".xlsx");
            // what DownloadReport does once the file is chosen
            OnUi(() =>
            {
                var view = (ExerciseAnalyView)typeof(FrmQuestionsAnalyze).GetProperty("_analyView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(analysis);
                AnalysisExcelReportManager.Instance.CreateExcel(view, file);
                return 0;
            });

            using (var stream = File.OpenRead(file))
            {
                var book = new XSSFWorkbook(stream);
                Func<int, int, int, string> cell = (sheet, row, column) => book.GetSheetAt(sheet).GetRow(row).GetCell(column).StringCellValue;
                Assert.Equal(new[] { "题目统计", "单题分析", "学生统计", "学生小题分" }, Enumerable.Range(0, book.NumberOfSheets).Select(book.GetSheetName));
                Assert.Equal(new[] { "一班", "2026-12-01 08:05", "3", "1" }, new[] { cell(0, 1, 2), cell(0, 1, 6), cell(0, 2, 2), cell(0, 2, 6) });
                Assert.Equal(new[] { "5.4以上", "1人", "3.6以下", "1人", "4.5" }, new[] { cell(0, 3, 0), cell(0, 3, 2), cell(0, 4, 4), cell(0, 4, 6), cell(0, 5, 4) });
                Assert.Equal(new[] { "1", "100%", "3", "50%", "2", "75%" }, new[] { cell(0, 9, 0), cell(0, 9, 2), cell(0, 9, 4), cell(0, 9, 6), cell(0, 10, 0), cell(0, 10, 2) });
                // question 2 (AC): score rate 75%, A(X) 2, B(√) 0, C 1, D 0, 未作答 1
                Assert.Equal(new[] { "2", "AC", "75%", "2", "0", "1", "0", "1" }, Enumerable.Range(0, 8).Select(c => cell(1, 3, c)));
                Assert.Equal(new[] { "张三", "6", "100%", "李四", "3", "50%" }, new[] { cell(2, 2, 1), cell(2, 2, 2), cell(2, 2, 3), cell(2, 2, 5), cell(2, 2, 6), cell(2, 2, 7) });
                Assert.Equal(new[] { "李四", "一班", "3", "3", "2", "1", "0", "0" }, Enumerable.Range(0, 8).Select(c => cell(3, 2, c)));
            }
        }

        [Fact]
        public async Task ADeletedUploadedRecordLeavesTheListWithItsCloudCopy()
        {
            var recordId = SaveAnsweredRecord("删除练习");
            var list = OpenRecords();
            var cloud = await UploadedCopy(recordId);

            Delete(list, recordId);
            Assert.Equal(0, OnUi(() => Records.Repository<Tb_ClassRecord>().First(p => p.Id == recordId).IsValid));
            CloseScreens();
            list = OpenRecords();
            Assert.DoesNotContain(WaitFor(() => Rows(list).Any(p => p.ClassRecordId == 4001) ? Rows(list) : null), p => p.Type == 0 && p.ClassRecordId == cloud.CloudId);
        }

        [Fact]
        public async Task ACloudRecordOpensTheCloudAnalysisAndCanBeDeleted()
        {
            var recordId = SaveAnsweredRecord("云端练习");
            var list = OpenRecords();
            var cloud = await UploadedCopy(recordId);
            // answered on another computer: only the cloud copy is here
            OnUi(() => { Records.Repository<Tb_ClassRecord>().Delete(recordId); Records.Commit(); return 0; });
            CloseScreens();
            list = OpenRecords();

            var browser = Browser(OpenAnalysis(list, cloud.CloudId, 0));
            var report = Report(browser);
            Assert.Equal(0, (int)report["Type"]);
            Assert.Equal(4.5, (double)report["AverageScore"]);
            Assert.Equal(new[] { "张三", "李四", "王五" }, report["StudentViews"].Select(p => (string)p["Name"]));
            Assert.Equal(new[] { 1, 2, 0 }, report["StudentViews"][1]["Results"].Select(p => (int)p["IsCorrect"]));
            CloseScreens();

            Delete(OpenRecords(), cloud.CloudId);
            Assert.DoesNotContain(OnUi(() => Service.GetAllClassRecord((int)ForeignKeyIdCache.CurrentClassRoomId, 1, 100)), p => p.Hash == cloud.Hash);
        }

        [Fact]
        public void ACloudRecordWhoseStatisticsTheCloudCannotGiveShowsNoData()
        {
            var list = OpenRecords();
            WaitFor(() => Rows(list).FirstOrDefault(p => p.ClassRecordId == 4001));
            Ui.Post(() => Click(Rows(list).First(p => p.ClassRecordId == 4001)));

            var dialog = WaitFor(() => Application.OpenForms.OfType<FrmDialogs>().FirstOrDefault(p => p.Visible));
            Assert.Equal("暂无数据", OnUi(() => dialog.Controls.Find("dsklbl_Title", true).Single().Text));
            Assert.Equal("dskbtn_Deal", ShownButtons(dialog));
            OnUi(() => { ((Button)dialog.Controls.Find("dskbtn_Deal", true).Single()).PerformClick(); return 0; });
            Assert.Empty(OnUi(() => Application.OpenForms.OfType<FrmQuestionsAnalyze>().ToList()));
        }

        [Fact]
        public void RateBandsFollowTheScoreRateWhenScoredAndTheCorrectRateOtherwise()
        {
            // five 2-point questions, the last a multiple choice worth 1 when half right;
            // score rates 90, 80, 60, 50 and correct rates 80, 80, 60, 40
            var questions = Enumerable.Range(1, 5).Select(i => new QuestionView { QuestionId = i, Number = i, Type = i == 5 ? 1 : 0, Options = 4, Answer = i == 5 ? "AB" : "A", Score = 2, MissingScore = i == 5 ? 1 : 0 }).ToArray();
            var judges = new[] { new[] { 1, 1, 1, 1, 2 }, new[] { 1, 1, 1, 1, 0 }, new[] { 1, 1, 1, 0, 0 }, new[] { 1, 1, 0, 0, 2 } };
            var view = new QuestionWorkView
            {
                Questions = questions,
                Score = 10,
                Students = judges.Select((j, s) => new StudentView
                {
                    StudentId = s + 1, Name = "S" + s, IsCommit = 1,
                    Results = questions.Select((q, i) => new ResultView { QuestionId = q.QuestionId, Result = "A", IsCorrect = j[i] }).ToArray()
                }).ToArray()
            };
            Func<ExerciseAnalyView, int[]> bands = p => new[] { p.Rate90Count, p.Rate80Count, p.Rate60Count, p.Rate00Count };

            var scored = Service.GetQuestionAnaly(view);
            Assert.Equal(new[] { 1, 1, 1, 1 }, bands(scored));
            Assert.Equal(3, scored.PassCount);
            view.Score = 0;
            Assert.Equal(new[] { 0, 2, 1, 1 }, bands(Service.GetQuestionAnaly(view)));
        }

        [Fact]
        public async Task CloudRecordsArePagedUntilTheCloudSaysNoMore()
        {
            var recordId = SaveAnsweredRecord("分页练习");
            Assert.Equal("", await OnUi(() => Service.UploadClassWork(recordId)));
            var ids = new List<int>();
            var lastId = 0;
            // as FrmClassRecord asks, one record a page here
            while (lastId != -1)
            {
                lastId = await OnUi(() => Service.GetCloudRecord(ClassLoginDataCache.ClassId, ClassLoginDataCache.CourseId, 1, lastId, 1));
                ids.Add(lastId);
                Assert.True(ids.Count < 100);
            }
            var cloud = OnUi(() => Records.Repository<Tb_CloudRecord>().Get(p => p.FKClassRoomId == ForeignKeyIdCache.CurrentClassRoomId).Select(p => (int)p.CloudId).ToList());
            // one page a record, each naming the record to go on from, the last one -1
            Assert.Equal(cloud.Count, ids.Count);
            Assert.Equal(cloud.OrderBy(p => p).Take(cloud.Count - 1), ids.Take(ids.Count - 1));

            var token = UserDataCache.SchoolToken;
            UserDataCache.SchoolToken = "expired";
            try
            {
                Assert.Equal(-1, await OnUi(() => Service.GetCloudRecord(ClassLoginDataCache.ClassId, ClassLoginDataCache.CourseId, 1, 0, 1)));
            }
            finally
            {
                UserDataCache.SchoolToken = token;
            }
        }

        public void Dispose()
        {
            CloseScreens();
            OnUi(() => WindowsFormsSynchronizationContext.AutoInstall = true);
        }

        private static IClassRecordService Service => Program.container.GetInstance<IClassRecordService>();

        private static IUnitOfWork Records => Program.container.GetInstance<IUnitOfWork>();

        /// <summary>
        /// As the login, school and class screens leave it: region, teacher, school token, the
        /// teacher's classes, 一班数学 chosen with its roster.
        /// </summary>
        private static async Task SignIn()
        {
            await SignedIn.Teacher();
            await Program.container.GetInstance<IClassHomeService>().RequestCloudStudentInfomation();
        }

        /// <summary>
        /// A scored exercise (single B, multiple AC worth 1 when half right, judgement true; 2 points
        /// each) answered by 张三 all right and 李四 right, half right, wrong, 王五 not submitting,
        /// saved as StopAnswer saves it (left for the records screen to upload).
        /// </summary>
        private static long SaveAnsweredRecord(string title)
        {
            var exercise = new LibraryPackageDto { Title = title, IsScore = 1, Score = 6, IsOpen = 1 };
            var select = new QuestionGroupDto { Order = "一", Number = 1, QType = QuestionType.Select, Score = 2, Title = "选择题" };
            select.QuestionList.Add(new QuestionResourceDto { Number = 1, Options = 4, Type = 0, Answer = "B", Score = 2 });
            select.QuestionList.Add(new QuestionResourceDto { Number = 2, Options = 4, Type = 1, Answer = "AC", Score = 2, MissingScore = 1 });
            var judge = new QuestionGroupDto { Order = "二", Number = 2, QType = QuestionType.Judge, Score = 2, Title = "判断题" };
            judge.QuestionList.Add(new QuestionResourceDto { Number = 3, Options = 2, Type = 2, Answer = "1", Score = 2 });
            exercise.QuestionGroupList.Add(select);
            exercise.QuestionGroupList.Add(judge);
            long packageId = 0;
            OnUiAsync(async () => packageId = await Program.container.GetInstance<IQuestionService>().AddClassExercise(exercise));

            return OnUi(() =>
            {
                var package = Program.container.GetInstance<IQuestionService>().GetQuestions(packageId);
                var questions = package.QuestionGroupList.SelectMany(g => g.QuestionList).Select(q => new QuestionView
                {
                    QuestionId = q.Id, Answer = q.Answer, Score = q.Score, Number = q.Number, Type = q.Type, Options = q.Options, BigNum = (int)q.FKQusetionGroupId, MissingScore = q.MissingScore
                }).ToArray();
                var answers = new Dictionary<string, string[]> { { "张三", new[] { "B", "AC", "1" } }, { "李四", new[] { "B", "A", "0" } } };
                var view = new QuestionWorkView
                {
                    WorkTime = 95,
                    Score = package.ObjectiveScore,
                    Questions = questions,
                    Students = ClassLoginDataCache.StudentListCache.Select(p => new StudentView
                    {
                        StudentId = p.StudentId,
                        Name = p.Name,
                        IsCommit = answers.ContainsKey(p.Name) ? 1 : 0,
                        Results = answers.ContainsKey(p.Name) ? questions.Select((q, i) => new ResultView
                        {
                            QuestionId = q.QuestionId,
                            Result = answers[p.Name][i],
                            IsCorrect = answers[p.Name][i] == q.Answer ? 1 : q.Type == 1 && answers[p.Name][i] != "" && answers[p.Name][i].All(c => q.Answer.IndexOf(c) >= 0) ? 2 : 0
                        }).ToArray() : new ResultView[0]
                    }).ToArray()
                };
                var analy = Service.GetQuestionAnaly(view);
                view.CorrectRate = (float)Math.Round(analy.TotalCorrectRate, 1, MidpointRounding.AwayFromZero);
                view.AvgScore = analy.AverageScore;
                view.WorkName = package.Title;
                return Program.container.GetInstance<IQuestionWorkService>().SaveQuestionWorkData(view, packageId, package.Title);
            });
        }

        private static FrmClassRecord OpenRecords()
        {
            Ui.Post(() => MessageHub.Instance.Publish(new FrmManagerEventDatas { FrmChangeType = FrmChangeTypes.FrmOpen, FrmType = FrmTypes.FrmClassRecord }));
            return WaitFor(() => Application.OpenForms.OfType<FrmClassRecord>().FirstOrDefault());
        }

        /// <summary>
        /// Clicks the record's row and waits for the analysis screen it opens.
        /// </summary>
        private static FrmQuestionsAnalyze OpenAnalysis(FrmClassRecord list, long recordId, int type)
        {
            var row = WaitFor(() => Rows(list).FirstOrDefault(p => p.ClassRecordId == recordId && p.Type == type));
            Ui.Post(() => Click(row));
            return WaitFor(() => Application.OpenForms.OfType<FrmQuestionsAnalyze>().FirstOrDefault());
        }

        /// <summary>
        /// 删除 (delete mode), the row's delete button, then 确定 in the confirmation.
        /// </summary>
        /// <summary>
        /// Waits for the records screen to upload the record, then reads the cloud's records; its copy.
        /// </summary>
        private static async Task<Tb_CloudRecord> UploadedCopy(long recordId)
        {
            WaitFor(() => Service.GetUnUploadClassRecordList((int)ForeignKeyIdCache.CurrentClassRoomId).Any(p => p.ClassRecordId == recordId) ? null : "uploaded");
            var hash = OnUi(() => Records.Repository<Tb_ClassRecord>().First(p => p.Id == recordId).Hash);
            await OnUi(() => Service.GetCloudRecord(ClassLoginDataCache.ClassId, ClassLoginDataCache.CourseId, 1, 0, 100));
            return WaitFor(() => Records.Repository<Tb_CloudRecord>().First(p => p.Hash == hash));
        }

        private static void Delete(FrmClassRecord list, long recordId)
        {
            var row = WaitFor(() => Rows(list).FirstOrDefault(p => p.ClassRecordId == recordId));
            OnUi(() => { ((Button)list.Controls.Find("btnDelRecord", true).Single(p => !(p.Parent is CtrlClassRecord))).PerformClick(); return 0; });
            Ui.Post(() => ((Button)row.Controls.Find("btnDelRecord", true).Single()).PerformClick());
            var dialog = WaitFor(() => Application.OpenForms.OfType<FrmDialogs>().FirstOrDefault(p => p.Visible));
            Assert.Equal("dskbtn_Cancle dskbtn_Confirm", ShownButtons(dialog));
            OnUi(() => { ((Button)dialog.Controls.Find("dskbtn_Confirm", true).Single()).PerformClick(); return 0; });
            WaitFor(() => Rows(list).Any(p => p.ClassRecordId == recordId) ? null : "deleted");
        }

        private static string ShownButtons(FrmDialogs dialog)
        {
            return OnUi(() => string.Join(" ", new[] { "dskbtn_Cancle", "dskbtn_Confirm", "dskbtn_Deal" }.Where(p => dialog.Controls.Find(p, true).Single().Visible)));
        }

        private static CtrlFlowLayout Flow(FrmClassRecord list)
        {
            return (CtrlFlowLayout)list.Controls.Find("FlowClassRecord", true).Single();
        }

        private static List<CtrlClassRecord> Rows(FrmClassRecord list)
        {
            return Flow(list).Controls.OfType<CtrlClassRecord>().ToList();
        }

        private static DSkinBrowser Browser(Form screen)
        {
            return OnUi(() => (DSkinBrowser)screen.Controls.Find("BrowserHtml", true).Single());
        }

        /// <summary>
        /// The data of the last showReport('…') the screen ran in its page.
        /// </summary>
        private static JObject Report(DSkinBrowser browser)
        {
            var script = WaitFor(() => browser.Scripts.LastOrDefault(p => p.StartsWith("showReport('")));
            return JObject.Parse((string)JToken.Parse(script.Substring("showReport(".Length, script.Length - "showReport(".Length - 1)));
        }

        private static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Closes the screens these tests opened, topmost first, as their back buttons do.
        /// </summary>
        private static void CloseScreens()
        {
            OnUi(() =>
            {
                foreach (var type in new[] { typeof(FrmDialogs), typeof(FrmQuestionsAnalyzeDetails), typeof(FrmQuestionsAnalyze), typeof(FrmClassRecord), typeof(FrmHome) })
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(type.IsInstanceOfType).ToList())
                    {
                        form.Close();
                    }
                }
                return 0;
            });
        }

        private static T OnUi<T>(Func<T> read)
        {
            return Ui.Run(read);
        }

        private static void OnUiAsync(Func<Task> work)
        {
            var task = OnUi(work);
            Assert.True(task.Wait(TimeSpan.FromSeconds(60)));
        }

        /// <summary>
        /// Reads on the UI thread until the value is there (up to 30 s), as the screens work on.
        /// </summary>
        private static T WaitFor<T>(Func<T> read) where T : class
        {
            for (var until = DateTime.Now.AddSeconds(30); DateTime.Now < until; Thread.Sleep(50))
            {
                var value = OnUi(read);
                if (value != null)
                {
                    return value;
                }
            }
            throw new TimeoutException();
        }
    }
}
