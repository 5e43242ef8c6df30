/*
 * Starts the desktop client. Main first installs handlers that log uncaught exceptions and ends
 * other processes with the same name. Then, only if it newly creates the named mutex, it runs the
 * SQLite schema migrations, configures AutoMapper, builds the Simple Injector container in
 * Bootstrap and shows FrmLogin. Migrations run before the container exists, so the schema is
 * current before any registered service is resolved. The public static container field stays null
 * until Bootstrap has run.
 */
using Easy.MessageHub;
using FluentMigrator;
using FluentMigrator.Runner;
using K12AdapterLibrary.EventBus;
using K12AdapterLibrary.Models.EventModel;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.AppService.LessonResources;
using K12SmartLessonIClicker.Data.Platform;
using K12SmartLessonIClicker.EntityFramework;
using K12SmartLessonIClicker.Forms.FrmPages;
using K12SmartLessonIClicker.Forms.Manager;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Web;
using Microsoft.Extensions.DependencyInjection;
using SimpleInjector;
using SimpleInjector.Lifestyles;
using System;
using System.Configuration;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms
{
    static class Program
    {
        public static Container container;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Must run before any control is created; CatchException routes UI-thread exceptions
            // to Application_ThreadException, which logs them and lets the message loop continue.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += Application_ThreadException;
            Application.ApplicationExit += Application_ApplicationExit;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Runs before the mutex check, so a new launch ends any earlier instance instead of
            // yielding to it.
            KillPreviousProcess();

            bool createNew;
            // 实例化一个命名系统级互斥体。确保软件只有一个实例在运行中
            using (System.Threading.Mutex mymutex = new System.Threading.Mutex(true, "K12SmartLessonTouchScreen", out createNew))
            {
                // createNew is false when a mutex with this name already exists; Main then returns
                // without showing any window. The using block holds the mutex for the whole
                // message loop.
                if (createNew)
                {
                    StartDBMigration();

                    AutomapperConfig.ConfigMapper();//Foms UI auto mapper 设置

                    Bootstrap();//自动化依赖注入配置代码

                    // The instance is resolved only for the effect of constructing it and is not
                    // kept, since ManagerFrmPages is registered as transient.
                    container.GetInstance<ManagerFrmPages>();//这一步是立即执行加载基本窗体

                    // FrmLogin is the main form, so closing it ends Application.Run and then Main.
                    Application.Run(container.GetInstance<FrmLogin>());
                }
            }
        }

        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            
        }

        private static void Bootstrap() {
            container = new Container();
            container.Options.DefaultScopedLifestyle = new AsyncScopedLifestyle();

            //unit of work --> dbcontext --> dbset<t>
            container.Register<IUnitOfWork, UnitOfWork>(Lifestyle.Transient);
            // A single SmartLessionDbContext serves the whole run, while each IUnitOfWork
            // resolution builds a new UnitOfWork.
            container.Register<DbContext, SmartLessionDbContext>(Lifestyle.Singleton);

            container.Register<IHttpPlatFormClient, HttpPlatFormClient>(Lifestyle.Transient);

            //定义Winform页面
            var types = System.Reflection.Assembly.GetExecutingAssembly().GetExportedTypes()
            .Where(type => type.Namespace == "K12SmartLessonIClicker.Forms.FrmPages").Where(type => type.BaseType == typeof(FrmBase))
            .Where(type => type.GetInterfaces().Any())
                .Select(type => new { Implementation = type });

            // Registers each exported type in FrmPages whose direct base class is FrmBase and that
            // implements at least one interface. A form that derives from FrmBase only indirectly
            // is skipped.
            foreach (var reg in types)
            {
                container.Register(reg.Implementation, reg.Implementation, Lifestyle.Transient);
            }

            //定义appservice依赖注入关系
            var adapterServices = typeof(AreaService).Assembly.GetExportedTypes()
                .Where(type => type.Namespace == "K12SmartLessonIClicker.AppService").Where(type => type.GetInterfaces().Any())
                    .Select(type => new { Service = type.GetInterfaces().Single(), Implementation = type });

            // Each match is mapped to its one interface; Single() throws at startup if a type
            // implements two or more.
            foreach (var reg in adapterServices)
            {
                container.Register(reg.Service, reg.Implementation, Lifestyle.Transient);
            }

            container.Register<ManagerFrmPages>(Lifestyle.Transient);

            // Created outside the container, so this one instance receives all five event types
            // subscribed below for the life of the process.
            AdapterDeviceManager adapterDeviceManager = new AdapterDeviceManager();

            //注册logger
            container.Register<K12Logger>(Lifestyle.Transient);

            EventBusManager.Instance.Subscribe<AdapterStatusChangedEventData>(adapterDeviceManager);
            EventBusManager.Instance.Subscribe<DeviceChangedEventData>(adapterDeviceManager);
            EventBusManager.Instance.Subscribe<DistrubteQuestionResultEventData>(adapterDeviceManager);
            EventBusManager.Instance.Subscribe<LogEventData>(adapterDeviceManager);
            EventBusManager.Instance.Subscribe<ReceiveAnswerEventData>(adapterDeviceManager);
        }

        /// <summary>
        /// Creates the db folder under the application base directory if it is missing. It then
        /// builds a service provider used only by FluentMigrator and applies, against SQLite, every
        /// migration in the assembly of _201812051518_Initialize that the database has not yet
        /// recorded.
        /// </summary>
        private static void StartDBMigration()
        {
            //初始化db数据库附件目录
            string dbDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db");

            DirectoryInfo dbdirectory = new DirectoryInfo(dbDir);
            if (!dbdirectory.Exists)
                dbdirectory.Create();

            // Throws NullReferenceException if the config file has no SmartLessionDbContext
            // connection string.
            var con = ConfigurationManager.ConnectionStrings["SmartLessionDbContext"].ConnectionString;

            var runner = new ServiceCollection()
                .AddFluentMigratorCore()
                .ConfigureRunner(rb => rb.AddSQLite().WithGlobalConnectionString(con)
                    .ScanIn(typeof(Migrations._201812051518_Initialize).Assembly).For.Migrations())
                .AddLogging(lb => lb.AddFluentMigratorConsole())
                .BuildServiceProvider(false)
                .GetService(typeof(IMigrationRunner)) as IMigrationRunner;

            // A failing migration throws out of Main before any form exists.
            runner.MigrateUp();
        }

        /// <summary>
        /// 应用程序域未捕获的异常处理。
        /// </summary>        
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            K12Logger.Instance().WriteErrorLog(typeof(Program), "", e.ExceptionObject);
        }

        /// <summary>
        /// UI线程未捕获的异常处理
        /// </summary>
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            K12Logger.Instance().WriteErrorLog(typeof(Program), "", e.Exception);
        }

        /// <summary>
        /// 杀掉进程
        /// </summary>
        private static void KillPreviousProcess()
        {
            // Processes are matched by name only, and WaitForExit blocks until each one is gone.
            // The try wraps the whole loop, so the first failure, such as access denied, silently
            // skips every remaining process.
            try
            {
                System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
                System.Diagnostics.Process[] serverProcess =
                                 System.Diagnostics.Process.GetProcessesByName(currentProcess.ProcessName);
                for (int index = serverProcess.Length - 1; index >= 0; index--)
                {
                    System.Diagnostics.Process process = serverProcess[index];
                    if (process.Id == currentProcess.Id)
                        continue;

                    process.Kill();
                    process.WaitForExit();
                }
            }
            catch (Exception) { }
        }
    }
}
