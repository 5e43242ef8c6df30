using FluentMigrator;

namespace K12SmartLessonIClicker.Migrations
{
    [Migration(202003061708, "添加地区ID")]
    public class _202003061708_AddFieldRegionID : FluentMigrator.Migration
    {
        public override void Down()
        {

        }
        public override void Up()
        {

            // Any existing area rows are lost here. The table is recreated empty, and RegionID
            // changes from an integer to VARCHAR(32) text.
            if(this.Schema.Table("Tb_Area").Exists())
            {
                this.Execute.Sql(@"DROP TABLE Tb_Area;");
            }
            // Tb_User.FKAreaId references Tb_Area(Id), so users keep area Ids that point at no row
            // until areas are added again.
            this.Execute.Sql(@"CREATE TABLE Tb_Area (
                              Id         INTEGER       NOT NULL
                                                       PRIMARY KEY AUTOINCREMENT,
                              Name       VARCHAR(32)  NOT NULL,
                              Url        VARCHAR(128)  NOT NULL,
                              IsDefult   BOOLEAN  NOT NULL,
                              RegionID   VARCHAR(32),
                              CreateTime DATETIME      NOT NULL,
                              UpdateTime DATETIME      NOT NULL);");
        }
    }
}
