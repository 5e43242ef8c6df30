/*
 * Creates the Tb_Whitelist table through FluentMigrator, guarded by an existence check so running
 * Up against a database that already has the table does nothing.
 */
using FluentMigrator;

namespace K12SmartLessonIClicker.Migrations
{
    [Migration(202003061032,"添加白名单") ]
    public class _202003061032_AddNewWhitelist: Migration
    {
        public override void Down()
        {
           
        }

        public override void Up()
        {
            if (!Schema.Table("Tb_Whitelist").Exists())
            {
                Create.Table("Tb_Whitelist")
                    .WithColumn("Id").AsInt64().PrimaryKey().Identity().WithColumn("Content").AsCustom("TEXT").NotNullable()
                    .WithColumn("CreateTime").AsDateTime().NotNullable().WithColumn("UpdateTime").AsDateTime().NotNullable();
            }
            
        }
    }
}
