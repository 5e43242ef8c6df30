using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.Forms;
using K12SmartLessonIClicker.Forms.Manager;
using SchoolCloud;
using Xunit;

namespace K12SmartLessonIClicker.Forms.Tests
{
    /// <summary>
    /// The program started the way Program.Main starts it (a new database migrated beside the
    /// binaries, AutoMapper, the container, the screen manager), with the stand-in cloud reached
    /// through the proxy setting and the stand-in receiver on a free port.
    /// </summary>
    public class StartedProgram : IDisposable
    {
        private readonly SchoolCloudServer _cloud = new SchoolCloudServer();

        public StartedProgram()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            var db = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db");
            if (Directory.Exists(db))
            {
                Directory.Delete(db, true);
            }
            var proxy = "http://127.0.0.1:" + _cloud.Start(0);
            Environment.SetEnvironmentVariable("http_proxy", proxy);
            WebRequest.DefaultWebProxy = new WebProxy(proxy);
            ReceiverPort = FreePort();
            Environment.SetEnvironmentVariable("K12_RECEIVER_PORT", ReceiverPort.ToString());

            Invoke("StartDBMigration");
            AutomapperConfig.ConfigMapper();
            Invoke("Bootstrap");
            Program.container.GetInstance<ManagerFrmPages>();
        }

        public int ReceiverPort { get; }

        private static void Invoke(string method)
        {
            typeof(Program).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            _cloud.Stop();
        }
    }

    [CollectionDefinition("program")]
    public class ProgramCollection : ICollectionFixture<StartedProgram>
    {
    }
}
