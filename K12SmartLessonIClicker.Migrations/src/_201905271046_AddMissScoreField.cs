/*
 * Adds a nullable float MissingScore column to Tb_QuestionResource and sets it to 0 on existing
 * rows. The column sits next to the Score column that the Report migration adds.
 */
using System;
using FluentMigrator;

namespace K12SmartLessonIClicker.Migrations
{
    [Migration(201905271046, "添加漏选分选项")]
    public class _201905271046_AddMissScoreField : FluentMigrator.Migration
    {


        public override void Down()
        {

        }

        public override void Up()
        {



            
            this.Alter.Table("Tb_QuestionResource")
                .AddColumn("MissingScore")
                .AsFloat()
                .SetExistingRowsTo(0)
                .Nullable();

        }


    }
}
