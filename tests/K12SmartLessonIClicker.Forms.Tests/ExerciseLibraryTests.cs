using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DSkin.DirectUI;
using Easy.MessageHub;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.Common;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Forms.FrmPages;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Forms.UControl;
using K12SmartLessonIClicker.Forms.UserControls;
using K12SmartLessonIClicker.Strings;
using K12SmartLessonIClicker.Strings.Base.DataCloud;
using K12SmartLessonIClicker.Web;
using K12SmartLessonIClicker.Web.CloudModels;
using Xunit;

namespace K12SmartLessonIClicker.Forms.Tests
{
    /// <summary>
    /// The exercise library pages (新建习题, 下发答题) and the screens behind their list, opened through
    /// the hub as the program opens them, driven on this thread with a WinForms synchronization
    /// context; each modal FrmDialogs is noted and answered.
    /// </summary>
    [Collection("program")]
    public class ExerciseLibraryTests : IDisposable
    {
        private readonly SynchronizationContext _previous = SynchronizationContext.Current;
        private readonly System.Windows.Forms.Timer _dialogs = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly List<string> _seen = new List<string>();
        private readonly List<string> _shown = new List<string>();
        private DialogResult _answer = DialogResult.Cancel;

        public ExerciseLibraryTests()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Task.Run(SignedIn.Teacher).Wait();
            _dialogs.Tick += (s, e) =>
            {
                // the top one: a modal dialog below another can't close
                foreach (var dialog in Application.OpenForms.OfType<FrmDialogs>().Where(p => p.Visible && p.DialogResult == DialogResult.None).Reverse().Take(1).ToList())
                {
                    _seen.Add(Field<string>(dialog, "_title") + "|" + Field<string>(dialog, "_message"));
                    var shown = new[] { "dskbtn_Cancle", "dskbtn_Confirm", "dskbtn_Deal" }.Where(p => Find<Button>(dialog, p).Visible).ToList();
                    _shown.Add(string.Join(" ", shown));
                    // the one button shown, else the one that gives the answer
                    Find<Button>(dialog, shown.Count == 1 ? shown[0] : _answer == DialogResult.OK ? "dskbtn_Confirm" : "dskbtn_Cancle").PerformClick();
                }
            };
            _dialogs.Start();
        }

        [Fact]
        public void CloudExercisesArePulledAndListedOnBothPages()
        {
            var page = Open<FrmDownLoadResources>(FrmTypes.FrmDownLoadResources);
            var row = Pump(() => Row(page, "有理数随堂练习"));
            Assert.Equal("删除", Find<Button>(row, "dskbtn_DeleteResource").Text);
            Assert.True(Find<Button>(page, "dskbtnNewExercise").Visible);

            var send = Open<FrmSendResources>(FrmTypes.FrmSendResources);
            row = Pump(() => Row(send, "有理数随堂练习"));
            Assert.Equal("公布答案", Find<Button>(row, "dskbtn_DeleteResource").Text);
            Assert.False(Find<Button>(send, "dskbtnNewExercise").Visible);
            // a click hands the exercise to the question list for sending
            FrmManagerEventDatas handed = null;
            var token = MessageHub.Instance.Subscribe<FrmManagerEventDatas>(p => { if (p.FrmType == FrmTypes.FrmDistriQuestionStemList) handed = p; });
            Click(row);
            MessageHub.Instance.Unsubscribe(token);
            Assert.Same(row._exerciserResourceiInfo, handed.Data);
        }

        [Fact]
        public void ListGrowsByAPageWhenDraggedPastItsEnd()
        {
            for (var i = 0; i < 11; i++) AddExercise("分页练习" + i);
            var page = Open<FrmDownLoadResources>(FrmTypes.FrmDownLoadResources);
            var list = Find<CtrlFlowLayout>(page, "FlowResource");
            Pump(() => list.Controls.Count == 10);
            Field<Action>(list, "OnCtrlScrollMaxEvent")();
            Assert.Equal(Math.Min(20, Get<ILessonResourcesService>().GetExercisesDatasPagingByFKid(1, 100).Count), list.Controls.Count);
        }

        [Fact]
        public void CustomExerciseIsSavedListedAndStoredInTheCloud()
        {
            var page = Open<FrmDownLoadResources>(FrmTypes.FrmDownLoadResources);
            Find<Button>(page, "dskbtnNewExercise").PerformClick();
            var editor = Shown<FrmQuestionCustom>();
            Find<TextBox>(editor, "dsktxtEditTitle").Text = "第一单元小测";
            Find<CheckBox>(editor, "Cbx_IsShare").Checked = true;
            Find<Button>(editor, "btnAddChoice").PerformClick();
            Pump(() => Options(editor).Count == 1);
            Find<Button>(editor, "btnAddJudge").PerformClick();
            Pump(() => Options(editor).Count == 2);
            Press(Options(editor)[0], "BtnSelectB", "BtnSelectD");
            Press(Options(editor)[1], "BtnJudgeCorrect");

            Find<Button>(editor, "dskbtnSave").PerformClick();
            var row = Pump(() => editor.IsDisposed ? Row(page, "第一单元小测") : null);
            Assert.Equal("保存成功|", _seen.Last());
            Assert.Equal("dskbtn_Deal", _shown.Last());
            var package = Get<IQuestionService>().GetExerciseInCludeQuestion(row._exerciserResourceiInfo.Id);
            Assert.Equal(new[] { "BD", "1" }, package.QuestionGroupList.SelectMany(p => p.QuestionList).Select(p => p.Answer));
            Assert.Equal(new[] { 1, 2 }, package.QuestionGroupList.SelectMany(p => p.QuestionList).Select(p => p.Type));
            Assert.Equal(1, package.IsOpen);
            Pump(() => CloudAnswers(package.CloudId).SequenceEqual(new[] { "BD", "true" }));
        }

        [Fact]
        public void ChangedAnswersAreStoredLocallyAndInTheCloud()
        {
            var id = AddExercise("答案修改练习");
            var page = Open<FrmDownLoadResources>(FrmTypes.FrmDownLoadResources);
            Click(Pump(() => Row(page, "答案修改练习")));
            var modify = Shown<FrmQuestionModifyAnswer>();
            Press(Options(modify)[0], "BtnSelectB", "BtnSelectC");
            Press(Options(modify)[1], "BtnJudgeError");

            Find<Button>(modify, "dskbtnSave").PerformClick();
            Pump(() => modify.IsDisposed);
            var package = Get<IQuestionService>().GetExerciseInCludeQuestion(id);
            Assert.Equal(new[] { "C", "0" }, package.QuestionGroupList.SelectMany(p => p.QuestionList).Select(p => p.Answer));
            Pump(() => CloudAnswers(package.CloudId).SequenceEqual(new[] { "C", "false" }));
        }

        [Fact]
        public void AnswerKeyIsShownFromTheSendPage()
        {
            AddExercise("答案公布练习");
            var send = Open<FrmSendResources>(FrmTypes.FrmSendResources);
            Find<Button>(Pump(() => Row(send, "答案公布练习")), "dskbtn_DeleteResource").PerformClick();
            var answers = Shown<FrmAnswerList>();
            // the key is laid out on a worker thread and joined to the form through Invoke
            Pump(() => Descendants(answers).OfType<Panel>().Select(p => string.Concat(p.Controls.OfType<Label>().Select(l => l.Text))).Intersect(new[] { "1.B", "2.√" }).Count() == 2);
        }

        [Fact]
        public void DeletedExerciseLeavesTheListTheDatabaseAndTheCloud()
        {
            var id = AddExercise("待删除练习");
            var cloudId = Get<IQuestionService>().GetExerciseInCludeQuestion(id).CloudId;
            var page = Open<FrmDownLoadResources>(FrmTypes.FrmDownLoadResources);
            var delete = Find<Button>(Pump(() => Row(page, "待删除练习")), "dskbtn_DeleteResource");

            _answer = DialogResult.OK;
            delete.PerformClick();
            Assert.Equal("确定要删除题目组吗?|共享习题删除后将不可恢复", _seen.Single());
            Assert.Equal("dskbtn_Cancle dskbtn_Confirm", _shown.Single());
            Assert.Null(Row(page, "待删除练习"));
            Assert.Null(Get<IQuestionService>().GetQuestions(id));
            Pump(() => CloudList().All(p => p.id != cloudId));
        }

        [Fact]
        public void GroupRulesOfTheEditorShowTheirMessagesAndDisableSave()
        {
            var editor = Editor();
            var save = Find<Button>(editor, "dskbtnSave");
            Assert.False(save.Enabled);
            Find<Button>(editor, "btnAddChoice").PerformClick();
            Pump(() => save.Enabled);

            // a count box left empty is reported by the editor through the event bus, after the refresh
            var count = Field<CtrlNumericUpDown>(Find<CtrlAddQuestionType>(editor), "mQuestionNoNumeric");
            Find<TextBox>(count, "dsktxtScore").Text = "";
            Call(count, "dsktxtScore_Leave", null, EventArgs.Empty);
            Pump(() => _seen.Contains("提示|小题数量不能为空"));
            Assert.Equal("1", Find<TextBox>(count, "dsktxtScore").Text);

            Find<CtrlAddQuestionType>(editor).Title = " ";
            Find<Button>(editor, "btnAddJudge").PerformClick();
            Pump(() => _seen.Contains("新建习题|大题名称不能为空"));
            Assert.False(save.Enabled);

            Find<CtrlAddQuestionType>(editor).Title = "选择题";
            var judgeCount = Field<CtrlNumericUpDown>(Find<CtrlAddQuestionType>(editor, "", 1), "mQuestionNoNumeric");
            Find<TextBox>(judgeCount, "dsktxtScore").Text = "99";
            Find<TextBox>(count, "dsktxtScore").Text = "2";
            Call(count, "dsktxtScore_Leave", null, EventArgs.Empty);
            Pump(() => _seen.Contains("新建习题|请确认题目数量不超过100题"));
            Assert.False(save.Enabled);
        }

        [Fact]
        public void SaveRulesKeepABadExerciseFromBeingStored()
        {
            var editor = Editor();
            Find<TextBox>(editor, "dsktxtEditTitle").Text = "规则练习";
            Find<Button>(editor, "btnAddJudge").PerformClick();
            Pump(() => Options(editor).Count == 1);
            var save = Find<Button>(editor, "dskbtnSave");

            save.PerformClick();
            Assert.Equal("请先设置答案|存在未设置答案的题目", _seen.Last());
            Press(Options(editor)[0], "BtnJudgeCorrect");
            Find<TextBox>(editor, "dsktxtEditTitle").Text = "规则练习#1";
            save.PerformClick();
            Assert.Equal("提示|标题存在特殊字符", _seen.Last());

            // a group renamed to nothing after the last refresh
            Find<TextBox>(editor, "dsktxtEditTitle").Text = "规则练习";
            Find<CtrlAddQuestionType>(editor).Title = "";
            Call(Find<CtrlAddQuestionType>(editor), "dskTitle_Leave", null, EventArgs.Empty);
            save.PerformClick();
            Assert.Equal("新建习题|大题名称不能为空", _seen.Last());
            Assert.DoesNotContain(Get<ILessonResourcesService>().GetExercisesDatasPagingByFKid(1, 100), p => p.Title == "规则练习");
        }

        public void Dispose()
        {
            var pages = new[] { typeof(FrmDownLoadResources), typeof(FrmSendResources), typeof(FrmQuestionCustom), typeof(FrmQuestionModifyAnswer), typeof(FrmAnswerList), typeof(FrmDistriQuestionStemList) };
            foreach (var form in Application.OpenForms.OfType<Form>().Where(p => pages.Contains(p.GetType()) && p.IsHandleCreated).ToList())
            {
                form.Close();
            }
            _dialogs.Dispose();
            SynchronizationContext.SetSynchronizationContext(_previous);
        }

        private static T Get<T>() where T : class
        {
            return Program.container.GetInstance<T>();
        }

        private static long AddExercise(string title)
        {
            var exercise = new LibraryPackageDto { Title = title, Type = 1, IsOpen = 1 };
            var select = new QuestionGroupDto { Order = "一", Number = 1, QType = QuestionType.Choice, Title = "选择题" };
            select.QuestionList.Add(new QuestionResourceDto { Number = 1, Options = 4, Type = 0, Answer = "B" });
            var judge = new QuestionGroupDto { Order = "二", Number = 2, QType = QuestionType.Judge, Title = "判断题" };
            judge.QuestionList.Add(new QuestionResourceDto { Number = 2, Type = 2, Answer = "1" });
            exercise.QuestionGroupList.Add(select);
            exercise.QuestionGroupList.Add(judge);
            return Task.Run(() => Get<IQuestionService>().AddClassExercise(exercise)).Result;
        }

        private static T Open<T>(FrmTypes type) where T : Form
        {
            MessageHub.Instance.Publish(new FrmManagerEventDatas { FrmType = type, FrmChangeType = FrmChangeTypes.FrmOpen });
            return Shown<T>();
        }

        /// <summary>
        /// The first shown form of the type: every ManagerFrmPages resolved in this process (the
        /// fixture's, and any a container check built) opens its own.
        /// </summary>
        private static T Shown<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().First(p => p.Visible);
        }

        private static FrmQuestionCustom Editor()
        {
            var editor = Program.container.GetInstance<FrmQuestionCustom>();
            editor.Show();
            return editor;
        }

        private static CtrlPersentResource Row(Control page, string title)
        {
            return Descendants(page).OfType<CtrlPersentResource>().FirstOrDefault(p => p._exerciserResourceiInfo.Title == title);
        }

        private static List<CtrlQuestionOption> Options(Control editor)
        {
            return Descendants(Find<CtrlCustomQuestionGroup>(editor)).OfType<CtrlQuestionOption>().ToList();
        }

        private static IEnumerable<Control> Descendants(Control root)
        {
            return root.Controls.OfType<Control>().SelectMany(p => new[] { p }.Concat(Descendants(p)));
        }

        private static T Find<T>(Control root, string name = "", int index = 0) where T : Control
        {
            return Descendants(root).OfType<T>().Where(p => name == "" || p.Name == name).ElementAt(index);
        }

        private static void Press(CtrlQuestionOption option, params string[] buttons)
        {
            foreach (var name in buttons)
            {
                typeof(DuiBaseControl).GetMethod("RaiseMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(option.DUIControls[name], new object[] { new DuiMouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            }
        }

        private static void Click(Control control)
        {
            Call(control, "OnClick", EventArgs.Empty);
        }

        private static void Call(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Pumps this thread's messages until the condition holds, at most 15 s.
        /// </summary>
        private static T Pump<T>(Func<T> read)
        {
            var until = DateTime.Now.AddSeconds(15);
            var value = read();
            while ((value == null || value.Equals(false)) && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
                value = read();
            }
            Assert.True(value != null && !value.Equals(false), "timed out");
            return value;
        }

        private static List<CloudExerciseQuestionModel.InExerciseItem> CloudList()
        {
            return Task.Run(() => K12WebRequestApi.GetRequest<CloudExerciseQuestionModel>(Get<IHttpPlatFormClient>(), "question/list",
                "course_id=" + ClassLoginDataCache.CourseId + "&limit=100", UserDataCache.SchoolToken, UserDataCache.SchoolCode)).Result.data.list;
        }

        private static string[] CloudAnswers(int cloudId)
        {
            using (var client = new WebClient { Encoding = System.Text.Encoding.UTF8 })
            {
                var json = JsonHelper.JsonToEntity<CloudExerciseQuestionJson>(client.DownloadString(UserDataCache.FileUrl + CloudList().Single(p => p.id == cloudId).key));
                return json.sections.SelectMany(s => s.questions).Select(q => q.correct).ToArray();
            }
        }
    }
}
