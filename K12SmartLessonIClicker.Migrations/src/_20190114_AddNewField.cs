/*
 * Adds nullable integer columns CloudModify and IsValid to Tb_LibraryPackage. SetExistingRowsTo
 * fills rows already present with 0 and 1 respectively. Later inserts get NULL unless they supply
 * a value.
 */
using System;
using FluentMigrator;

namespace K12SmartLessonIClicker.Migrations
{
    [Migration(201901141429, "新增字段")]
    public class _20190114_AddNewField : FluentMigrator.Migration
    {
        public override void Down()
        {

        }

        public override void Up()
        {

            this.Alter.Table("Tb_LibraryPackage").AddColumn("CloudModify").AsInt32().SetExistingRowsTo(0).Nullable();
            this.Alter.Table("Tb_LibraryPackage").AddColumn("IsValid").AsInt32().SetExistingRowsTo(1).Nullable();


        }
    }
}
