using System;
using System.Configuration;
using System.IO;
using FluentMigrator.Runner;
using Microsoft.Extensions.DependencyInjection;

namespace K12SmartLessonIClicker.Data.Tests
{
    /// <summary>
    /// A new SQLite file in a temporary folder, brought up to date by the project's migrations.
    /// </summary>
    public class MigratedDatabase
    {
        public MigratedDatabase()
        {
            Folder = Path.Combine(Path.GetTempPath(), "k12-data-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", Folder);
            Runner(ConfigurationManager.ConnectionStrings["SmartLessionDbContext"].ConnectionString).MigrateUp();
        }

        /// <summary>
        /// The project's migrations over the database of the given connection string.
        /// </summary>
        public static IMigrationRunner Runner(string connection)
        {
            return new ServiceCollection()
                .AddFluentMigratorCore()
                .ConfigureRunner(rb => rb.AddSQLite().WithGlobalConnectionString(connection)
                    .ScanIn(typeof(Migrations._201812051518_Initialize).Assembly).For.Migrations())
                .BuildServiceProvider(false)
                .GetService(typeof(IMigrationRunner)) as IMigrationRunner;
        }

        public string Folder { get; }
    }
}
