using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DSkin.Controls;
using Easy.MessageHub;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.EntityFramework.Entities;
using K12SmartLessonIClicker.Forms.FrmComponent;
using K12SmartLessonIClicker.Forms.FrmPages;
using K12SmartLessonIClicker.Forms.Manager;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Forms.UserControls;
using K12SmartLessonIClicker.Strings;
using Xunit;

namespace K12SmartLessonIClicker.Forms.Tests
{
    /// <summary>
    /// The path from the login window to the class home page and what it leads to, driven through
    /// the screens' own handlers against the stand-in cloud. The program's dialogs are answered
    /// "OK" as they come up, and their titles kept.
    /// </summary>
    [Collection("program")]
    public class HomePageTests
    {
        private readonly List<string> _dialogs = new List<string>();

        [Fact]
        public void RegionListOffersTheOpenRegionsAndPointsTheGatewayAtTheChoice()
        {
            Run(() =>
            {
                var login = ShowLogin();
                Call(login, "dskbtn_Area_Click", null, EventArgs.Empty);
                var list = Get<FrmLocalityList>(login, "_frmLocalityList");
                Assert.Equal(new[] { "示范区" }, Get<Control>(list, "dskpnl_AreaName").Controls.Cast<Control>().Select(c => c.Text));

                Call(list, "dskbtn_Confirm_Click", null, EventArgs.Empty);
                PumpUntil(() => !list.Visible, "the region list to close");
                Assert.Equal("示范区", Get<Control>(login, "dskbtn_Area").Text);
                Assert.Equal("示范区", Program.container.GetInstance<IAreaService>().GetLocalitySelected().Name);
                Assert.Equal("http://cloud.k12.test/api", CloudApiAddress.BaseUrl.Trim());
            });
        }

        [Fact]
        public void LoginOnlineRemembersTheAccountAndRefusesAnEmptyOne()
        {
            Run(() =>
            {
                var login = ShowLogin();
                Login(login, "", "secret");
                PumpUntil(() => _dialogs.Contains("请输入账号"), "the empty-account message");
                Assert.True(login.Visible);

                SignIn(login);
                Assert.False(login.Visible);
                Assert.False(ClassLoginDataCache.IsOfflineLogin);
                var user = Db<Tb_User>().Single(p => p.Account == "teacher01");
                Assert.Equal("secret", user.Password);
                Assert.Equal(1, user.IsValid);
                Assert.Equal("K1001", UserDataCache.Kid);
            });
        }

        [Fact]
        public void ChoosingTheSchoolGetsItsTokenAndOpensTheHomePage()
        {
            Run(() =>
            {
                SignIn(ShowLogin());
                Assert.Empty(Open<FrmSchool>());
                var school = Db<Tb_School>().Single(p => p.SchoolName == "示范中学");
                Assert.False(string.IsNullOrEmpty(UserDataCache.SchoolToken));
                Assert.Equal(UserDataCache.SchoolToken, school.SchoolToken);
                Assert.Equal(school.Id, ForeignKeyIdCache.CurrentSchoolId);
            });
        }

        [Fact]
        public void HomePageShowsTheTeachersClassesRemindsOfTheLicenceOnceAndOpensEachBranch()
        {
            Run(() =>
            {
                CustomerSettingManager.SetActivateNotify(true);
                var home = SignIn(ShowLogin());
                PumpUntil(() => _dialogs.Contains("FrmActivateNotification"), "the licence reminder");

                Assert.Equal(3, Db<Tb_ClassRoom>().Count(p => p.FKSchoolId == ForeignKeyIdCache.CurrentSchoolId));
                Assert.Equal("示范中学", Text(home, "dsklbl_Title"));
                Assert.Equal("王老师 七年级一班 数学", Text(home, "dsklbl_TeacherAndCourse"));
                Assert.Equal("任课班级：一班  二班", Text(home, "dsklbl_Classes"));

                foreach (var branch in new[] { Tuple.Create("dskbtn_NewExercise_Click", typeof(FrmDownLoadResources)),
                    Tuple.Create("dskbtn_SendQuestion_Click", typeof(FrmChooseClass)), Tuple.Create("dskbtn_ClassRecord_Click", typeof(FrmClassRecord)) })
                {
                    Call(home, branch.Item1, null, EventArgs.Empty);
                    PumpUntil(() => home.IsDisposed, "the home page to close for " + branch.Item2.Name);
                    var page = Application.OpenForms.Cast<Form>().Single(f => f.GetType() == branch.Item2);
                    Call(page, "dskbtn_Goback_Click", null, EventArgs.Empty);
                    home = WaitForHome();
                }
                Assert.Single(_dialogs, "FrmActivateNotification");
            });
        }

        [Fact]
        public void SubjectAndGradeSwitchInThePersonalCentreMoveTheCurrentClassAndTheHeaderFollows()
        {
            Run(() =>
            {
                var home = SignIn(ShowLogin());
                var center = Program.container.GetInstance<FrmPersonCenter>();
                center.Show();
                var content = Get<Control>(center, "dskpnlContent");
                var inform = content.Controls.OfType<CtrlPersonInform>().Single();
                Assert.Equal(new[] { "王老师", "Kid:K1001" }, new[] { Text(inform, "dsklbl_TeacherName"), Text(inform, "dsklbl_Kid") });

                Call(center, "dskbtn_ChangeCourse_Click", null, EventArgs.Empty);
                Click(content.Controls.OfType<CtrlPersonCourse>().Single(), "BtnCourse_Click", "  英语");
                Assert.Equal("王老师 七年级一班 英语", Text(home, "dsklbl_TeacherAndCourse"));
                Assert.Equal("任课班级：一班", Text(home, "dsklbl_Classes"));
                var chosen = Db<Tb_ClassRoom>().OrderByDescending(p => p.UpdateTime).First();
                Assert.Equal(new[] { "一班", "英语" }, new[] { chosen.ClassName, chosen.CourseName });

                Call(center, "dskbtn_ChangeGrade_Click", null, EventArgs.Empty);
                Click(content.Controls.OfType<CtrlPersonGrade>().Single(), "BtnGrade_Click", "  七年级");
                Assert.Equal("王老师 七年级一班 数学", Text(home, "dsklbl_TeacherAndCourse"));
                Assert.Equal(2, ClassLoginDataCache.CourseId);
                center.Close();
            });
        }

        [Fact]
        public void LogoutClosesTheHomePageAndBringsTheLoginBack()
        {
            Run(() =>
            {
                var login = ShowLogin();
                var home = SignIn(login);
                var center = Program.container.GetInstance<FrmPersonCenter>();
                center.Show();
                Call(center, "dskbtn_ExitAccount_Click", null, EventArgs.Empty);
                PumpUntil(() => home.IsDisposed, "the home page to close");

                Assert.Contains("是否退出当前账号？", _dialogs);
                Assert.True(center.IsDisposed);
                Assert.True(login.Visible);
                Assert.False(ClassLoginDataCache.IsLogin);
                // The closed page no longer follows the personal centre.
                var course = ClassLoginDataCache.CoureseName;
                var other = Program.container.GetInstance<IClassHomeService>().GetClassListByFkId().First(p => p.CourseName != course);
                MessageHub.Instance.Publish(new ChangeClassEventData { PersonChangeType = PersonChangeTypes.Course, TeacherClassData = other });
                Assert.Equal(course, ClassLoginDataCache.CoureseName);
            });
        }

        [Fact]
        public void OfflineLoginWithTheRememberedAccountReachesTheHomePageFromTheDatabase()
        {
            Run(() =>
            {
                SignIn(ShowLogin());
                SignOut();
                var proxy = WebRequest.DefaultWebProxy;
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ClosedPort());
                try
                {
                    var login = ShowLogin();
                    Assert.Equal("teacher01", Get<Control>(login, "dsktbx_Account").Text);
                    // an account this machine has never stored is refused offline
                    Login(login, "nobody", "secret");
                    PumpUntil(() => _dialogs.Contains("登录失败"), "the offline refusal");
                    Assert.True(login.Visible);
                    Get<Control>(login, "dsktbx_Account").Text = "teacher01";
                    Call(login, "dskbtn_Login_Click", null, EventArgs.Empty);
                    var home = WaitForHome();

                    Assert.Contains("当前无网络连接", _dialogs);
                    Assert.True(ClassLoginDataCache.IsOfflineLogin);
                    Assert.Equal("示范中学", UserDataCache.SchoolName);
                    Assert.Equal("任课班级：一班  二班", Text(home, "dsklbl_Classes"));
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                }
                SignOut();
                Assert.False(ClassLoginDataCache.IsOfflineLogin);
            });
        }

        /// <summary>
        /// Runs a test on one thread with the screens' synchronization context, answering dialogs;
        /// afterwards logs out as the menu does and drops what is left open.
        /// </summary>
        private void Run(Action test)
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            ThreadExceptionEventHandler swallow = (s, e) => { };
            Application.ThreadException += swallow;
            var answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += (s, e) =>
            {
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    _dialogs.Add(dialog is FrmDialogs ? Get<string>(dialog, "_title") : dialog.GetType().Name);
                    dialog.DialogResult = DialogResult.OK;
                }
            };
            answer.Start();
            try
            {
                test();
            }
            finally
            {
                SignOut();
                foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                {
                    form.Dispose();
                }
                answer.Dispose();
                Application.ThreadException -= swallow;
            }
        }

        private void SignOut()
        {
            MessageHub.Instance.Publish(new ChangeClassEventData { PersonChangeType = PersonChangeTypes.Exit });
            MessageHub.Instance.Publish(new FrmManagerEventDatas { FrmChangeType = FrmChangeTypes.FrmOpen, FrmType = FrmTypes.FrmLogin });
            Application.DoEvents();
        }

        private static FrmLogin ShowLogin()
        {
            foreach (var old in Open<FrmLogin>())
            {
                old.Dispose();
            }
            var login = Program.container.GetInstance<FrmLogin>();
            login.Show();
            Application.DoEvents();
            return login;
        }

        private static void Login(FrmLogin login, string account, string password)
        {
            Get<Control>(login, "dsktbx_Account").Text = account;
            Get<Control>(login, "dsktbx_Password").Text = password;
            Get<DSkinCheckBox>(login, "dskcbx_Rember").Checked = true;
            Call(login, "dskbtn_Login_Click", null, EventArgs.Empty);
        }

        /// <summary>
        /// Logs in as teacher01 and returns the home page once it shows the current class.
        /// </summary>
        private static FrmHome SignIn(FrmLogin login)
        {
            Login(login, "teacher01", "secret");
            return WaitForHome();
        }

        private static FrmHome WaitForHome()
        {
            FrmHome home = null;
            PumpUntil(() => (home = Open<FrmHome>().SingleOrDefault(f => f.Visible)) != null
                && Text(home, "dsklbl_Classes") != "任课班级：", "the home page with the classes");
            return home;
        }

        private void Click(Control ctrl, string handler, string text)
        {
            PumpUntil(() => ctrl.Controls[0].Controls.Count > 0, "the " + ctrl.GetType().Name + " buttons");
            Call(ctrl, handler, ctrl.Controls[0].Controls.Cast<Control>().Single(b => b.Text == text), EventArgs.Empty);
            Application.DoEvents();
        }

        private static List<T> Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Where(f => !f.IsDisposed).ToList();
        }

        private static IQueryable<T> Db<T>() where T : class
        {
            return Program.container.GetInstance<DbContext>().Set<T>().AsNoTracking();
        }

        private static void PumpUntil(Func<bool> done, string what)
        {
            var end = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + what);
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static int ClosedPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string Text(object owner, string field)
        {
            return Get<Control>(owner, field).Text;
        }

        private static T Get<T>(object owner, string field)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (info != null)
                {
                    return (T)info.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, field);
        }

        private static void Call(object owner, string method, params object[] args)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (info != null)
                {
                    info.Invoke(owner, args);
                    return;
                }
            }
            throw new MissingMethodException(owner.GetType().Name, method);
        }
    }
}
