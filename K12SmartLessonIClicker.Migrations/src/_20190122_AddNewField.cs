/*
 * Adds a nullable integer RegionID column to Tb_Area and sets it to 1 on each row that exists when
 * the migration runs.
 */
using System;
using FluentMigrator;

namespace K12SmartLessonIClicker.Migrations
{
    [Migration(201901221504, "新增字段")]
    public class _20190122_AddNewField : FluentMigrator.Migration
    {
        public override void Down()
        {

        }

        public override void Up()
        {


            this.Alter.Table("Tb_Area").AddColumn("RegionID").AsInt32().SetExistingRowsTo(1).Nullable();

        }
    }
}
