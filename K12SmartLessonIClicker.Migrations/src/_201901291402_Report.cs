/*
 * Creates Tb_CloudRecord and Tb_ClassRecordReport if they are missing. It then adds score,
 * validity and hash columns to Tb_ClassRecord, Tb_QuestionResource, Tb_LibraryPackage and
 * Tb_QusetionGroup. Each added column is nullable and back-filled on existing rows, so old rows
 * get concrete values while new inserts may leave them NULL. Only the table creations check for
 * existence first. FluentMigrator records the applied version number, so Up runs once per
 * database.
 */
using System;
using FluentMigrator;

namespace K12SmartLessonIClicker.Migrations
{
    [Migration(201901291402, "Report")]
    public class _201901291402_Report : FluentMigrator.Migration
    {
        public override void Down()
        {

        }

        public override void Up()
        {
            // The existence check lets this step pass when a database already holds the table.
            // Without it, Create.Table would fail on that database.
            if (!Schema.Table("Tb_CloudRecord").Exists())
            {
                // FKClassRoomId references Tb_School with cascade, so deleting a Tb_School row
                // also deletes its cloud records.
                this.Create.Table("Tb_CloudRecord")
                    .WithColumn("Id").AsInt64().PrimaryKey().Identity()
                    .WithColumn("CloudId").AsInt64().Nullable()
                    .WithColumn("ExciseId").AsInt64().Nullable()
                    .WithColumn("Hash").AsString().Nullable()
                    .WithColumn("Title").AsCustom("VARCHAR(256)")
                    .WithColumn("Type").AsInt32().Nullable()
                    .WithColumn("CloudType").AsInt32().Nullable()
                    .WithColumn("ScoreMode").AsInt32().Nullable()
                    .WithColumn("QuestionCount").AsInt32().Nullable()
                    .WithColumn("TotalCorrectRate").AsDouble().Nullable()
                    .WithColumn("AvgScore").AsCustom("VARCHAR(128)").Nullable()
                    .WithColumn("IsValid").AsInt32().Nullable()
                    .WithColumn("FKClassRoomId").AsInt64().NotNullable()
                    .ForeignKey("Tb_School", "Id").OnDelete(System.Data.Rule.Cascade)
                    .WithColumn("CreateTime").AsDateTime().NotNullable()
                    .WithColumn("UpdateTime").AsDateTime().NotNullable();
            }

            // FKRecordId and FKCloudRecordId carry no foreign key here. Deleting a referenced
            // record therefore leaves the report row in place with its dangling id.
            if (!Schema.Table("Tb_ClassRecordReport").Exists())
            {
                this.Create.Table("Tb_ClassRecordReport")
                    .WithColumn("Id").AsInt64().PrimaryKey().Identity()
                    .WithColumn("Type").AsInt32().Nullable()
                    .WithColumn("SourceType").AsInt32().Nullable()
                    .WithColumn("RecordJson").AsString().NotNullable()
                    .WithColumn("RecordJsonDetail").AsString().Nullable()
                    .WithColumn("CreateTime").AsDateTime().NotNullable()
                    .WithColumn("UpdateTime").AsDateTime().NotNullable()
                    .WithColumn("FKRecordId").AsInt64().Nullable()
                    .WithColumn("FKCloudRecordId").AsInt64().Nullable();

            }

            //修改表
            this.Alter.Table("Tb_ClassRecord")
                .AddColumn("Hash")
                .AsString()
                .SetExistingRowsTo("00000000000000000000000000000000")
                .Nullable();
            // IsValid is back-filled with 1, so existing class records count as valid. AvgScore
            // and ScoreMode start at 0.
            this.Alter.Table("Tb_ClassRecord").AddColumn("IsValid").AsInt32().SetExistingRowsTo(1).Nullable();
            this.Alter.Table("Tb_ClassRecord").AddColumn("AvgScore").AsFloat().SetExistingRowsTo(0).Nullable();
            this.Alter.Table("Tb_ClassRecord").AddColumn("ScoreMode").AsInt32().SetExistingRowsTo(0).Nullable();
            // Each existing question gets a Score of 0.
            this.Alter.Table("Tb_QuestionResource")
                .AddColumn("Score")
                .AsFloat()
                .SetExistingRowsTo(0).Nullable()
                ;

            // Existing packages start with IsScore 0 and Score 0.
            this.Alter.Table("Tb_LibraryPackage").AddColumn("IsScore").AsInt32().SetExistingRowsTo(0).Nullable();
            this.Alter.Table("Tb_LibraryPackage").AddColumn("Score").AsFloat().SetExistingRowsTo(0).Nullable();

            // The table name is used exactly as the database schema spells it.
            this.Alter.Table("Tb_QusetionGroup")
                 .AddColumn("Score").AsFloat().SetExistingRowsTo(0).Nullable();

            // IsOpen and IsOffline start at 0 for every existing package.
            this.Alter.Table("Tb_LibraryPackage").AddColumn("IsOpen").AsInt32().SetExistingRowsTo(0).Nullable();
            this.Alter.Table("Tb_LibraryPackage").AddColumn("IsOffline").AsInt32().SetExistingRowsTo(0).Nullable();


        }
    }
}
