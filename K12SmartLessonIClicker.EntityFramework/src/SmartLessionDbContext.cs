/*
 * Entity Framework 6 context with one DbSet per Tb_ table. It builds its model from the entity
 * classes plus any EntityTypeConfiguration subclasses found in this assembly. No database
 * initializer runs, so the schema must already exist.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Linq;
using System.Reflection;
using K12SmartLessonIClicker.EntityFramework.Entities;

namespace K12SmartLessonIClicker.EntityFramework
{
    public class SmartLessionDbContext : DbContext
    {
        /// <summary>
        /// EF first looks this name up as a connection string in the config file; if it is absent,
        /// EF uses it as a database name.
        /// </summary>
        public SmartLessionDbContext():base("SmartLessionDbContext")
        {
            // Null turns off the default create-if-missing initializer, so this context never
            // creates or migrates the database.
            Database.SetInitializer<SmartLessionDbContext>(null);
        }

        #region user

        public DbSet<Tb_User> Tb_Users { get; set; }

        public DbSet<Tb_School> Tb_Schools { get; set; }

        public DbSet<Tb_Area> Tb_Areas { get; set; }

        #endregion


        #region library package

        public DbSet<Tb_LibraryPackage> Tb_LibraryPackages { get; set; }

        public DbSet<Tb_QusetionGroup> Tb_QusetionGroups { get; set; }

        public DbSet<Tb_QuestionResource> Tb_QuestionResources { get; set; }

        #endregion


        #region classroom

        public DbSet<Tb_ClassRoom> Tb_ClassRooms { get; set; }


        public DbSet<Tb_Student> Tb_Students { get; set; }

        public DbSet<Tb_ClassRecord> Tb_ClassRecords { get; set; }

        public DbSet<Tb_UseQuestion> Tb_UseQuestions { get; set; }

        public DbSet<Tb_QuestionResult> Tb_QuestionResults { get; set; }

        public DbSet<Tb_CloudRecord> Tb_CloudRecords { get; set; }

        public DbSet<Tb_ClassRecordReport> Tb_ClassRecordReports { get; set; }

        #endregion


        #region whitelist
        public DbSet<Tb_Whitelist> Tb_Whitelists { get; set; }

        #endregion


        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Keeps only types whose direct base class is a closed EntityTypeConfiguration<T>;
            // types without a namespace and deeper subclasses are skipped.
            var typesToRegister = Assembly.GetExecutingAssembly().GetTypes().Where(type => !string.IsNullOrEmpty(type.Namespace))
               .Where(type => type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() == typeof(EntityTypeConfiguration<>));
            foreach (var type in typesToRegister)
            {
                // Each configuration needs a public parameterless constructor, or CreateInstance
                // throws. Dynamic lets Add pick the matching generic overload at runtime.
                dynamic configurationInstance = Activator.CreateInstance(type);
                modelBuilder.Configurations.Add(configurationInstance);
            }
            base.OnModelCreating(modelBuilder);
        }


        /// <summary>
        /// Returns a fresh context that the caller owns and must dispose.
        /// </summary>
        public static SmartLessionDbContext Create()
        {
            return new SmartLessionDbContext();
        }
    }
}
