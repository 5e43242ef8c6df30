using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DSkin.Controls;
using ICSharpCode.SharpZipLib.Zip;
using K12SmartLessonForPad.Forms.FrmPage.FrmActivate;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.Forms.FrmPages;
using K12SmartLessonIClicker.Forms.Manager;
using K12SmartLessonIClicker.Web.CloudModels;
using Newtonsoft.Json.Linq;
using SchoolCloud;
using Xunit;

namespace K12SmartLessonIClicker.Forms.Tests
{
    /// <summary>
    /// The more-menu's jobs: update, activation, log mail. The program's folders are under
    /// Application.StartupPath, which in a test run is the test host's folder.
    /// </summary>
    [Collection("program")]
    public class MenuJobTests
    {
        [Fact]
        public void AnOfferedUpdateDownloadsTheInstallerIntoTheInstallerFolderAndStartsIt()
        {
            var run = RunUpdateWindow(mandatory: 0, click: true);

            Assert.True(run.CloseVisible);
            Assert.Equal("检测到新版本 V1.0.1，是否更新？", run.Offer);
            Assert.Equal(Path.Combine(Application.StartupPath, "installer", "installer1.0.1.exe"), run.Installer);
            Assert.Equal(run.Served, run.Downloaded);
        }

        [Fact]
        public void AForcedUpdateHidesCloseAndDownloadsWithoutAClick()
        {
            var run = RunUpdateWindow(mandatory: 1, click: false);

            Assert.False(run.CloseVisible);
            Assert.Equal("检测到新版本 V1.0.1，当前版本为强制更新", run.Offer);
            Assert.Equal(run.Served, run.Downloaded);
        }

        [Fact]
        public void TheLicenceServerRefusesACodeAndTheActivationScreensSaySo()
        {
            using (new LicenceStateKept())
            using (var dialogs = new DialogsClosed(typeof(FrmActivateMessageForm), typeof(FrmActivateFail)))
            {
                var activate = new FrmActivate();
                activate.SetActivateModel(ActivateManager.Instance.GetActivateInfo());
                activate.Show();
                Pump(() => Find<InputTextbox>(activate).Any());
                var input = Find<InputTextbox>(activate).Single();
                var button = Find<DSkinButton>(activate).Single(b => b.Text == "立即激活");

                button.PerformClick();
                Assert.Contains("请输入正确的激活码", dialogs.Texts);

                input.Content = "K12-TEST-0001";
                button.PerformClick();
                Pump(() => dialogs.Texts.Contains("激活码无效") && button.Enabled);
                activate.Close();

                Assert.Null(ActivateManager.Instance.GetActivateInfo());
                Assert.False(ActivateManager.Instance.GetServerVaild().IsVaild);
            }
        }

        [Fact]
        public void LogMailZipsTheLogsAndReportsTheSendThatCannotReachTheMailHost()
        {
            var logs = Path.Combine(Application.StartupPath, "Logs");
            var zip = Path.Combine(Application.StartupPath, "Logs.rar");
            var made = new[] { logs, Path.Combine(Application.StartupPath, "Record") }.Where(d => !Directory.Exists(d)).ToList();
            try
            {
                Directory.CreateDirectory(Path.Combine(logs, "old"));
                File.WriteAllText(Path.Combine(logs, "old", "i10.log"), "a logged error");
                var menu = Program.container.GetInstance<FrmMenu>();
                menu.Show();
                using (var dialogs = new DialogsClosed(typeof(FrmDialogs)))
                {
                    // The menu's "日志上报" item.
                    typeof(FrmMenu).GetMethod("Panel2_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { menu, EventArgs.Empty });
                    Assert.Contains("日志发送失败", dialogs.Texts);
                }
                menu.Close();

                using (var archive = new ZipFile(zip))
                using (var entry = new StreamReader(archive.GetInputStream(archive.GetEntry("old/i10.log"))))
                {
                    Assert.Equal("a logged error", entry.ReadToEnd());
                }
                Assert.False(Directory.Exists(Path.Combine(Application.StartupPath, "CopyLogs")));
                Assert.Equal(0, EmailManager.Instance.ReadRecord());
            }
            finally
            {
                File.Delete(zip);
                made.Insert(0, Path.Combine(logs, "old"));
                made.Where(Directory.Exists).ToList().ForEach(d => Directory.Delete(d, true));
            }
        }

        private class UpdateRun
        {
            public bool CloseVisible;
            public string Offer;
            public string Installer;
            public byte[] Served;
            public byte[] Downloaded;
        }

        /// <summary>
        /// Raises the stand-in's version record to 1.0.1 and runs the update window on a thread of
        /// its own, as the program's UI thread: a finished download ends that thread.
        /// </summary>
        private static UpdateRun RunUpdateWindow(int mandatory, bool click)
        {
            var record = Path.Combine(Path.GetDirectoryName(typeof(SchoolCloudServer).Assembly.Location), "SchoolCloud.json");
            var original = File.ReadAllText(record);
            var data = JObject.Parse(original);
            data["version"]["version"] = "1.0.1";
            data["version"]["mandatory"] = mandatory;
            var folder = Path.Combine(Application.StartupPath, "installer");
            var folderMade = !Directory.Exists(folder);
            File.WriteAllText(record, data.ToString());
            try
            {
                var run = new UpdateRun { Served = Convert.FromBase64String((string)data["files"]["version/installer.exe"]) };
                var service = new InstallNotStarted();
                // Mono's WindowsFormsSynchronizationContext posts to the thread that first made a
                // control; that must not be this short-lived one.
                RuntimeHelpers.RunClassConstructor(typeof(WindowsFormsSynchronizationContext).TypeHandle);
                var ui = new Thread(() =>
                {
                    var form = new FrmUpdate(service);
                    form.HandleCreated += (s, e) => SynchronizationContext.SetSynchronizationContext(new PostedToThisThread(form));
                    form.Load += (s, e) =>
                    {
                        run.CloseVisible = form.Controls.Find("dskbtn_Close", true).Single().Visible;
                        run.Offer = form.Controls.Find("dsklblNewVersion", true).Single().Text;
                        if (click)
                        {
                            form.BeginInvoke(new Action(() => ((Button)form.Controls.Find("dskbtnUpdate", true).Single()).PerformClick()));
                        }
                    };
                    Application.Run(form);
                }) { IsBackground = true };
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                Assert.True(ui.Join(30000), "the download did not finish");
                run.Installer = service.Installer;
                run.Downloaded = File.ReadAllBytes(service.Installer);
                return run;
            }
            finally
            {
                File.WriteAllText(record, original);
                if (folderMade && Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
        }

        /// <summary>
        /// Brings awaits and WebClient events back to the window's own thread, as they come back to
        /// the program's one UI thread.
        /// </summary>
        private sealed class PostedToThisThread : SynchronizationContext
        {
            private readonly Control _control;

            public PostedToThisThread(Control control)
            {
                _control = control;
            }

            public override void Post(SendOrPostCallback d, object state) => _control.BeginInvoke(d, state);

            public override void Send(SendOrPostCallback d, object state) => _control.Invoke(d, state);
        }

        /// <summary>
        /// The program's update service, except that the downloaded installer is noted, not run.
        /// </summary>
        private class InstallNotStarted : IUpdateService
        {
            private readonly IUpdateService _service = Program.container.GetInstance<IUpdateService>();

            public string Installer;

            public bool CheckUpdate(string currentVersion) => _service.CheckUpdate(currentVersion);

            public CloudUpdateModel GetUpdateInfo() => _service.GetUpdateInfo();

            public void StartToInstall(string ApplicationStartupPath) => Installer = ApplicationStartupPath;
        }

        /// <summary>
        /// Closes each dialog of the given types once it shows (a modal one ends its ShowDialog),
        /// keeping every text it showed.
        /// </summary>
        private sealed class DialogsClosed : IDisposable
        {
            private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 100 };

            public readonly List<string> Texts = new List<string>();

            public DialogsClosed(params Type[] types)
            {
                _timer.Tick += (s, e) =>
                {
                    foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => types.Contains(f.GetType()) && f.Visible).ToList())
                    {
                        Texts.AddRange(Find<Control>(dialog).Select(c => c.Text));
                        dialog.Close();
                    }
                };
                _timer.Start();
            }

            public void Dispose()
            {
                _timer.Dispose();
            }
        }

        /// <summary>
        /// Puts the licence folder at the drive root back as it was (the machine's other runs share it).
        /// </summary>
        private sealed class LicenceStateKept : IDisposable
        {
            private readonly string _folder = Path.Combine(Path.GetPathRoot(Application.StartupPath), ".SmartLessonConfig");
            private readonly Dictionary<string, byte[]> _files;

            public LicenceStateKept()
            {
                _files = Directory.Exists(_folder) ? Directory.GetFiles(_folder).ToDictionary(f => f, File.ReadAllBytes) : null;
            }

            public void Dispose()
            {
                if (_files == null)
                {
                    if (Directory.Exists(_folder))
                    {
                        Directory.Delete(_folder, true);
                    }
                    return;
                }
                Directory.GetFiles(_folder).Where(f => !_files.ContainsKey(f)).ToList().ForEach(File.Delete);
                _files.ToList().ForEach(f => File.WriteAllBytes(f.Key, f.Value));
            }
        }

        private static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T found)
                {
                    yield return found;
                }
                foreach (var inner in Find<T>(child))
                {
                    yield return inner;
                }
            }
        }

        private static void Pump(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                Assert.True(DateTime.Now < until, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
