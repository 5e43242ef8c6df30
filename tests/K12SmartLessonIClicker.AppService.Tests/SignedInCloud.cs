using System;
using System.Configuration;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using FluentMigrator.Runner;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.Data.Platform;
using K12SmartLessonIClicker.EntityFramework;
using K12SmartLessonIClicker.Strings;
using K12SmartLessonIClicker.Web;
using Microsoft.Extensions.DependencyInjection;
using SchoolCloud;
using SimpleInjector;
using SimpleInjector.Lifestyles;

namespace K12SmartLessonIClicker.AppService.Tests
{
    /// <summary>
    /// The services as the program joins them (Program.Bootstrap's registrations) over a migrated
    /// SQLite file, talking through the proxy setting to the stand-in cloud started in-process, and
    /// signed in the way the screens do it: region, login, school and its token, then the first
    /// class's roster.
    /// </summary>
    public class SignedInCloud : IDisposable
    {
        public const string Account = "teacher01";

        private readonly SchoolCloudServer _cloud = new SchoolCloudServer();
        private readonly Container _container = new Container();

        public SignedInCloud()
        {
            var folder = Path.Combine(Path.GetTempPath(), "k12-appservice-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
            var runner = new ServiceCollection()
                .AddFluentMigratorCore()
                .ConfigureRunner(rb => rb.AddSQLite().WithGlobalConnectionString(ConfigurationManager.ConnectionStrings["SmartLessionDbContext"].ConnectionString)
                    .ScanIn(typeof(Migrations._201812051518_Initialize).Assembly).For.Migrations())
                .BuildServiceProvider(false)
                .GetService(typeof(IMigrationRunner)) as IMigrationRunner;
            runner.MigrateUp();

            // The program reaches the cloud's fixed host names through http_proxy; Mono's HttpClient,
            // WebClient and WebRequest all go through WebRequest.DefaultWebProxy, built from it.
            Proxy = "http://127.0.0.1:" + _cloud.Start(0);
            Environment.SetEnvironmentVariable("http_proxy", Proxy);
            WebRequest.DefaultWebProxy = new WebProxy(Proxy);

            AutomapperConfig.ConfigMapper();
            _container.Options.DefaultScopedLifestyle = new AsyncScopedLifestyle();
            _container.Register<IUnitOfWork, UnitOfWork>(Lifestyle.Transient);
            _container.Register<DbContext, SmartLessionDbContext>(Lifestyle.Singleton);
            _container.Register<IHttpPlatFormClient, HttpPlatFormClient>(Lifestyle.Transient);
            var adapterServices = typeof(AreaService).Assembly.GetExportedTypes()
                .Where(type => type.Namespace == "K12SmartLessonIClicker.AppService").Where(type => type.GetInterfaces().Any())
                .Select(type => new { Service = type.GetInterfaces().Single(), Implementation = type });
            foreach (var reg in adapterServices)
            {
                _container.Register(reg.Service, reg.Implementation, Lifestyle.Transient);
            }

            var areas = Get<IAreaService>();
            areas.GetAreaWebData();
            areas.UpdataLocalityByName("示范区");
            Get<ILoginAppService>().RequestCloudLogin(new UserLoginDto { Account = Account, Password = "secret", SerectPassword = "c2VjcmV0" }, true).Wait();
            var schools = Get<ISchoolService>();
            schools.GetCloudSchoolData().Wait();
            schools.SelectSchoolByName("示范中学");
            schools.IdentityLogin().Wait();
            var classHome = Get<IClassHomeService>();
            classHome.RequestCloudTeacherInformation().Wait();
            classHome.UpdateSelectTime(classHome.GetClassListByFkId().First(p => p.ClassName == "一班" && p.CourseName == "数学"));
            classHome.RequestCloudStudentInfomation().Wait();
        }

        public string Proxy { get; }

        public T Get<T>() where T : class
        {
            return _container.GetInstance<T>();
        }

        /// <summary>
        /// Waits (up to 10 s) for work the services leave running in the background.
        /// </summary>
        public static T WaitFor<T>(Func<T> read, Func<T, bool> done) where T : class
        {
            for (var i = 0; i < 100; i++)
            {
                var value = read();
                if (value != null && done(value))
                {
                    return value;
                }
                Thread.Sleep(100);
            }
            return null;
        }

        public void Dispose()
        {
            _cloud.Stop();
        }
    }
}
