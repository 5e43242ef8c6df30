using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using K12SmartLessonIClicker.Data.Platform;
using K12SmartLessonIClicker.EntityFramework;
using K12SmartLessonIClicker.EntityFramework.Common;
using K12SmartLessonIClicker.EntityFramework.Entities;
using Xunit;

namespace K12SmartLessonIClicker.Data.Tests
{
    public class RepositoryTests : IClassFixture<MigratedDatabase>
    {
        public RepositoryTests(MigratedDatabase database)
        {
        }

        public static IEnumerable<object[]> EntityTypes()
        {
            return typeof(SmartLessionDbContext).GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>))
                .Select(p => new object[] { p.PropertyType.GetGenericArguments()[0] });
        }

        [Theory]
        [MemberData(nameof(EntityTypes))]
        public void EverySetIsWrittenReadAndDeletedThroughTheUnitOfWork(Type entityType)
        {
            typeof(RepositoryTests).GetMethod(nameof(RoundTrip), BindingFlags.NonPublic | BindingFlags.Static)
                .MakeGenericMethod(entityType).Invoke(null, null);
        }

        private static void RoundTrip<T>() where T : Entity, new()
        {
            IUnitOfWork unitOfWork = new UnitOfWork(new SmartLessionDbContext());
            var repository = unitOfWork.Repository<T>();
            var before = repository.GetAll().Count();

            var added = repository.Add(Filled<T>());
            Assert.Equal(1, unitOfWork.Commit());
            Assert.True(added.Id > 0);

            var reader = new UnitOfWork(new SmartLessionDbContext()).Repository<T>();
            Assert.Equal(before + 1, reader.GetAll().Count());
            Assert.NotNull(reader.GetById(added.Id));

            repository.Delete((object)added.Id);
            Assert.Equal(1, unitOfWork.Commit());
            Assert.Null(new UnitOfWork(new SmartLessionDbContext()).Repository<T>().First(e => e.Id == added.Id));
        }

        [Fact]
        public void TrackedChangesAreSavedByTheNextCommitOfTheSharedContext()
        {
            var context = new SmartLessionDbContext();
            IUnitOfWork areas = new UnitOfWork(context);
            IUnitOfWork other = new UnitOfWork(context);
            var area = areas.Repository<Tb_Area>().Add(new Tb_Area { Name = "first", Url = "http://a", RegionID = "1" });
            areas.Commit();

            areas.Repository<Tb_Area>().First(a => a.Id == area.Id).Name = "renamed";
            Assert.Equal(1, other.Commit());

            var stored = new UnitOfWork(new SmartLessionDbContext()).Repository<Tb_Area>().Get(a => a.Id == area.Id).Single();
            Assert.Equal("renamed", stored.Name);
            Assert.Null(areas.Repository<Tb_Area>().First(a => a.Name == "no such area"));
        }

        [Fact]
        public void UpdateOfARowStagedForDeleteKeepsIt()
        {
            var context = new SmartLessionDbContext();
            IUnitOfWork unitOfWork = new UnitOfWork(context);
            var students = unitOfWork.Repository<Tb_Student>();
            foreach (var name in new[] { "kept", "dropped" })
            {
                var student = Filled<Tb_Student>();
                student.StudentName = name;
                student.FKClassRoomId = 42;
                students.Add(student);
            }
            unitOfWork.Commit();

            foreach (var row in students.Get(s => s.FKClassRoomId == 42))
            {
                students.Delete(row.Id);
            }
            students.Update(students.Get(s => s.StudentName == "kept").Single());
            unitOfWork.Commit();

            var left = new UnitOfWork(new SmartLessionDbContext()).Repository<Tb_Student>().Find(s => s.FKClassRoomId == 42).Select(s => s.StudentName).ToList();
            Assert.Equal(new[] { "kept" }, left);
        }

        [Fact]
        public void UpgradeToTextRegionIdsKeepsTheStoredAreasAndTheirIds()
        {
            var connection = "Data Source=" + Path.Combine(Path.GetTempPath(), "k12-upgrade-" + Guid.NewGuid().ToString("N") + ".db") + ";foreign keys=false";
            var runner = MigratedDatabase.Runner(connection);
            runner.MigrateUp(202003061032);
            using (var db = new SQLiteConnection(connection))
            {
                db.Open();
                new SQLiteCommand("INSERT INTO Tb_Area (Id,Name,Url,IsDefult,CreateTime,UpdateTime,RegionID) VALUES (7,'示范区','http://a',1,'2026-01-01','2026-01-01',1)", db).ExecuteNonQuery();
            }
            runner.MigrateUp();

            using (var db = new SQLiteConnection(connection))
            {
                db.Open();
                Assert.Equal("示范区 1 1", new SQLiteCommand("SELECT Name || ' ' || IsDefult || ' ' || RegionID FROM Tb_Area WHERE Id = 7", db).ExecuteScalar());
            }
        }

        /// <summary>
        /// An entity whose every writable column holds a short value that passes EF validation.
        /// </summary>
        private static T Filled<T>() where T : new()
        {
            var entity = new T();
            foreach (var property in typeof(T).GetProperties().Where(p => p.CanWrite && p.Name != "Id"))
            {
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                if (type == typeof(string))
                {
                    var max = property.GetCustomAttribute<MaxLengthAttribute>()?.Length ?? 8;
                    property.SetValue(entity, "v".PadRight(Math.Min(8, max), 'x'));
                }
                else if (type == typeof(DateTime))
                {
                    property.SetValue(entity, DateTime.Now);
                }
                else if (type.IsEnum)
                {
                    property.SetValue(entity, Enum.ToObject(type, 1));
                }
                else if (type.IsPrimitive || type == typeof(decimal))
                {
                    property.SetValue(entity, Convert.ChangeType(1, type));
                }
            }
            return entity;
        }
    }
}
