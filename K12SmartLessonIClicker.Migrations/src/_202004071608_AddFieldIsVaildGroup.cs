/*
 * Adds a nullable IsValid boolean column defaulting to false to two question tables, checking each
 * table separately so one table already having it does not skip the other.
 */
using FluentMigrator;
using System;

namespace K12SmartLessonIClicker.Migrations
{
    /// <summary>
    /// This version number is higher than the whitelist migration's, so the runner applies it
    /// later.
    /// </summary>
    [Migration(202004071608,"添加IsVaild")]
    public class _202004071608_AddFieldIsVaildGroup: Migration
    {
        public override void Down()
        {
            
        }
        public override void Up()
        {
            if (!Schema.Table("Tb_QusetionGroup").Column("IsValid").Exists())
            {
                Alter.Table("Tb_QusetionGroup").AddColumn("IsValid").AsBoolean().WithDefaultValue(false).Nullable();
            }
            if (!Schema.Table("Tb_QuestionResource").Column("IsValid").Exists())
            {
                Alter.Table("Tb_QuestionResource").AddColumn("IsValid").AsBoolean().WithDefaultValue(false).Nullable();

            }

        }
    }

}
