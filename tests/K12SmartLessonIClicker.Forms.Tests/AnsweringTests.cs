using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DSkin.Controls;
using Easy.MessageHub;
using K12AdapterLibrary.AnswerAdapter;
using K12AdapterLibrary.DataCache;
using K12AdapterLibrary.Models;
using K12AdapterLibrary.Models.EventModel;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.AppService.LessonResources.Dto;
using K12SmartLessonIClicker.Data.Platform;
using K12SmartLessonIClicker.EntityFramework.Entities;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Forms.FrmPages;
using K12SmartLessonIClicker.Forms.Manager;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Forms.UserControls;
using K12SmartLessonIClicker.Strings;
using Xunit;

namespace K12SmartLessonIClicker.Forms.Tests
{
    /// <summary>
    /// The answering jobs as the teacher and the class's keypads do them: choose the class, send the stand-in
    /// cloud's exercise, answer from two keypads, stop and save. The screens run on their own UI thread and are
    /// reached through the hub as ManagerFrmPages routes them (the home page that would open the class choice is
    /// another job's); keypads are lines sent to the stand-in receiver.
    /// </summary>
    [Collection("program")]
    public class AnsweringTests : IDisposable
    {
        private const int ExerciseCloudId = 1001;
        private readonly Keypads _keypads;

        public AnsweringTests(StartedProgram program)
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
            // Signed in, school chosen and the current class set, as the login, school and home pages leave it.
            Task.Run(SignedIn.Teacher).Wait();
            _keypads = new Keypads(program.ReceiverPort);
            WaitFor(() => DeviceInfo.IsConnect);
        }

        [Fact]
        public void ChoosingAClassLoadsItsRosterAndItsKeypads()
        {
            _keypads.Send("PAD002", "26 01");
            ChooseClass();

            Assert.Equal(new[] { "张三", "李四", "王五" }, CacheDataFactory.StudentList.Select(p => p.Name));
            Assert.Equal(new[] { "PAD001", "PAD002", "PAD003" }, CacheDataFactory.StudentList.Select(p => Encoding.ASCII.GetString(p.macAddress)));
            WaitFor(() => K12AnwerAdapterSessionFactory.GetAllConnectStudentKid.Contains(9002));
            // A keypad silent for longer than the online window is marked away by the heartbeat monitor.
            K12AnwerAdapterSessionFactory.GetSession(Encoding.ASCII.GetBytes("PAD002")).HeartTime = DateTime.Now.AddSeconds(-40);
            WaitFor(() => !K12AnwerAdapterSessionFactory.GetAllConnectStudentKid.Contains(9002));
        }

        [Fact]
        public void SendingIsRefusedWithoutActivationAndPastTheCheckGoesToTheKeypads()
        {
            var list = OpenQuestionList();
            CustomerSettingManager.SetActivateNotify(true);
            _keypads.Frames(0);
            Ui.Post(() => Find<DSkinButton>(list, "下发题目").PerformClick());
            var notice = WaitForm<FrmActivateNotification>();
            Assert.NotNull(Ui.Run(() => Find<DSkinLabel>(notice, "软件未激活将无法使用答题功能，请立即激活")));
            Ui.Run(() => notice.Close());
            Assert.DoesNotContain(_keypads.Frames(500), f => f[9] == 0x01);

            // The step the send button runs once the check has passed.
            Ui.Run(() => list.SendQuestions());
            var name = QuestionAdapterConstant.Question.name;
            var frame = _keypads.Expect(0x01);
            Assert.Equal(new byte[] { 1 }.Concat(Encoding.ASCII.GetBytes(name)).Concat(new byte[] { 3, 0x41, 1, 2, 0x82, 3, 3 }), frame.Skip(10).Take(11));
            Assert.Equal(new[] { "B", "AC", "1" }, QuestionManager.WorkView.Questions.Select(p => p.Answer));
            Assert.Equal(3, QuestionManager.WorkView.Students.Length);
            var tip = WaitForm<FrmTipMsgForm>();
            Assert.Contains("“" + name + "”", Ui.Run(() => Find<DSkinHtmlLabel>(tip, null).Text));
            WaitForm<FrmStudentListAnswer>();
        }

        [Fact]
        public void KeypadAnswersAreGradedAndShownInTheGrid()
        {
            var answering = SendExercise();
            _keypads.Send("PAD003", "26 01");
            AnswerFromTwoKeypads(answering);

            Func<string, Color> grid = name => Ui.Run(() => Find<DSkinButton>(Find<StudentListBox>(answering, null), name).BaseColor);
            Assert.Equal(grid("张三"), grid("李四"));
            WaitFor(() => grid("王五") == Color.White);
            // The receiver pulled out: the keypads that have not answered show as disconnected.
            _keypads.Dispose();
            WaitFor(() => grid("王五") != Color.White && grid("王五") != grid("张三"));
            var students = QuestionManager.WorkView.Students;
            Assert.Equal(new[] { 1, 1, 1 }, students.Single(p => p.StudentId == 9001).Results.Select(p => p.IsCorrect));
            Assert.Equal(new[] { 0, (int)Judge.Half, 0 }, students.Single(p => p.StudentId == 9002).Results.Select(p => p.IsCorrect));
            Assert.Equal((int)CommitQuestionType.NoCommit, students.Single(p => p.StudentId == 9003).IsCommit);
        }

        [Fact]
        public void StoppingSavesTheClassRecordAndOpensItsAnalysis()
        {
            var answering = SendExercise();
            AnswerFromTwoKeypads(answering);

            Ui.Post(() => Find<DSkinButton>(answering, "停止答题").PerformClick());
            var confirm = WaitForm<FrmDialogs>();
            Ui.Run(() => Find<DSkinButton>(confirm, "确定").PerformClick());
            _keypads.Expect(0x12);
            WaitForm<FrmQuestionsAnalyze>();

            var records = Get<IUnitOfWork>();
            var packageId = QuestionManager.ExerciserResource.Id;
            var record = records.Repository<Tb_ClassRecord>().Get(p => p.PakcageId == packageId).OrderBy(p => p.Id).Last();
            Assert.Equal(50f, record.TotalCorrectRate);
            Assert.Equal(3.5f, record.AvgScore);
            Assert.Equal(1, record.IsUpload);
            var judges = records.Repository<Tb_QuestionResult>().Get(p => p.FKClassRecordId == record.Id).OrderBy(p => p.FKUseQuestionId).ThenBy(p => p.StudentId).Select(p => p.Judge);
            Assert.Equal(new[] { 1, 0, 1, 2, 1, 0 }, judges);
        }

        public void Dispose()
        {
            // Leaves the screens as a teacher going back would, so the next test starts from the resource list.
            Ui.Run(() =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(p => p is FrmQuestionsAnalyze || p is FrmStudentListAnswer || p is FrmTipMsgForm || p is FrmDistriQuestionStemList || p is FrmDialogs).ToList())
                {
                    form.Close();
                }
            });
            _keypads.Dispose();
            WindowsFormsSynchronizationContext.AutoInstall = true;
        }

        private static T Get<T>() where T : class
        {
            return Program.container.GetInstance<T>();
        }

        private void ChooseClass()
        {
            CacheDataFactory.StudentList.Clear();
            Ui.Run(() => MessageHub.Instance.Publish(new FrmManagerEventDatas { FrmChangeType = FrmChangeTypes.FrmOpen, FrmType = FrmTypes.FrmChooseClass }));
            var choose = WaitForm<FrmChooseClass>();
            Ui.Run(() => Find<DSkinButton>(choose, "确认选择").PerformClick());
            WaitFor(() => CacheDataFactory.StudentList.Count == 3);
        }

        private FrmDistriQuestionStemList OpenQuestionList()
        {
            ChooseClass();
            var exercise = Stored(() => Get<IQuestionService>().GetLibraryPackageByCloudID(ExerciseCloudId));
            WaitFor(() => File.Exists(exercise.LocationPath));
            Ui.Run(() => MessageHub.Instance.Publish(new FrmManagerEventDatas { FrmChangeType = FrmChangeTypes.FrmOpen, FrmType = FrmTypes.FrmDistriQuestionStemList, Data = exercise }));
            return WaitForm<FrmDistriQuestionStemList>();
        }

        private FrmStudentListAnswer SendExercise()
        {
            var list = OpenQuestionList();
            Ui.Run(() => list.SendQuestions());
            _keypads.Expect(0x01);
            return WaitForm<FrmStudentListAnswer>();
        }

        /// <summary>
        /// 张三 answers all right, 李四 gives a wrong single choice, half of the multiple choice and a wrong judgement.
        /// </summary>
        private void AnswerFromTwoKeypads(FrmStudentListAnswer answering)
        {
            var page = " 03 01 " + Keypads.Hex(QuestionAdapterConstant.Question.name) + " 03 10 ";
            _keypads.Send("PAD001", page + "40 A0 02");
            _keypads.Send("PAD002", page + "20 80 01");
            WaitFor(() => Ui.Run(() => Find<DSkinLabel>(answering, "已提交人数:2")) != null);
        }

        /// <summary>
        /// The exercise the resource list shows once the cloud pull of the send-resources page has stored it.
        /// </summary>
        private static ExerciserResourceDto Stored(Func<ExerciserResourceDto> read)
        {
            ExerciserResourceDto found = null;
            WaitFor(() => (found = read()) != null);
            return found;
        }

        private static T WaitForm<T>() where T : Form
        {
            T form = null;
            WaitFor(() => (form = Ui.Run(() => Application.OpenForms.OfType<T>().LastOrDefault(p => p.Visible))) != null);
            return form;
        }

        private static void WaitFor(Func<bool> done)
        {
            Assert.True(SpinWait.SpinUntil(() => { Thread.Sleep(20); return done(); }, 15000), "timed out");
        }

        private static T Find<T>(Control root, string text) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                var found = child as T;
                if (found != null && (text == null || found.Text == text)) return found;
                found = Find<T>(child, text);
                if (found != null) return found;
            }
            return null;
        }
    }

    /// <summary>
    /// The grading rules the answer count and the saved record rest on.
    /// </summary>
    [Collection("program")]
    public class GradingRuleTests
    {
        [Fact]
        public void SingleMultipleAndJudgementAnswersAreGraded()
        {
            ClassLoginDataCache.StudentListCache.Clear();
            ClassLoginDataCache.StudentListCache.AddRange(Enumerable.Range(1, 4).Select(i => new StudentDataCache { StudentId = i, Name = "S" + i }));
            var group = new QuestionGroupDto();
            group.QuestionList.AddRange(new[] { "B", "ABD", "1" }.Select((answer, i) => new QuestionResourceDto { Number = i + 1, Type = i, Answer = answer }));
            var package = new LibraryPackageDto();
            package.QuestionGroupList.Add(group);
            QuestionManager.LoadQuestionWork(new ExerciserResourceDto(), package, "001");

            var answers = new[] { new[] { "B", "A,B,D", "Y" }, new[] { "C", "A,D", "N" }, new[] { "", "", "" }, new[] { "B", "A,B,C", "N" } };
            for (var i = 0; i < answers.Length; i++)
            {
                QuestionManager.SetStudentAnswer(new ReceiveAnswerEventData(null, new ReceiveAnswer { kid = i + 1, answers = answers[i].Select(p => new Answer { answer = p }).ToArray() }));
            }

            var graded = QuestionManager.WorkView.Students.Select(p => p.Results.Select(r => r.IsCorrect)).ToArray();
            Assert.Equal(new[] { 1, (int)Judge.Full, 1 }, graded[0]);
            Assert.Equal(new[] { 0, (int)Judge.Half, 0 }, graded[1]);
            Assert.Equal(new[] { 0, (int)Judge.Empty, 0 }, graded[2]);
            Assert.Equal(new[] { 1, (int)Judge.Empty, 0 }, graded[3]);
            Assert.Equal(new[] { "1", "0" }, QuestionManager.WorkView.Students.Take(2).Select(p => p.Results[2].Result));
        }
    }

    /// <summary>
    /// A tester's connection to the stand-in receiver: keypad lines out, the frames the program writes in.
    /// </summary>
    internal class Keypads : IDisposable
    {
        private readonly TcpClient _client;
        private readonly StreamWriter _writer;
        private readonly BlockingCollection<byte[]> _frames = new BlockingCollection<byte[]>();

        public Keypads(int port)
        {
            _client = new TcpClient("127.0.0.1", port);
            _writer = new StreamWriter(_client.GetStream()) { AutoFlush = true };
            var reader = new StreamReader(_client.GetStream());
            new Thread(() =>
            {
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        _frames.Add(line.Split(' ').Select(h => Convert.ToByte(h, 16)).ToArray());
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public static string Hex(string ascii)
        {
            return string.Concat(Encoding.ASCII.GetBytes(ascii).Select(b => b.ToString("X2")));
        }

        public void Send(string pad, string payload)
        {
            _writer.WriteLine(Hex(pad) + " " + payload);
        }

        /// <summary>
        /// The frames written within ms milliseconds (0: those already written).
        /// </summary>
        public List<byte[]> Frames(int ms)
        {
            var list = new List<byte[]>();
            var end = DateTime.Now.AddMilliseconds(ms);
            byte[] frame;
            while (_frames.TryTake(out frame, Math.Max(0, (int)(end - DateTime.Now).TotalMilliseconds)))
                list.Add(frame);
            return list;
        }

        /// <summary>
        /// The next frame with this command; frames before it are skipped.
        /// </summary>
        public byte[] Expect(byte cmd)
        {
            byte[] frame;
            while (_frames.TryTake(out frame, 5000))
            {
                if (frame[9] == cmd) return frame;
            }
            throw new Xunit.Sdk.XunitException("no frame " + cmd.ToString("X2"));
        }

        public void Dispose()
        {
            _client.Close();
        }
    }
}
