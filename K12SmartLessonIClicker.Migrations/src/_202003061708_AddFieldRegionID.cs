/*
 * Rebuilds the area table on upgrade so RegionID becomes a text column, routing any existing rows
 * through a temporary copy and putting them back. Downgrading does nothing.
 */
using FluentMigrator;

namespace K12SmartLessonIClicker.Migrations
{
    [Migration(202003061708, "添加地区ID")]
    public class _202003061708_AddFieldRegionID : FluentMigrator.Migration
    {
        /// <summary>
        /// Left empty, so rolling back keeps the rebuilt table and its text RegionID.
        /// </summary>
        public override void Down()
        {

        }
        public override void Up()
        {

            // RegionID changes from an integer to VARCHAR(32) text. Existing area rows are kept
            // aside and copied back with their Ids, so Tb_User.FKAreaId still finds its area.
            var hasAreas = this.Schema.Table("Tb_Area").Exists();
            // With no existing table, only the CREATE below runs, giving an empty table.
            if(hasAreas)
            {
                // The copy must come before the drop, or the rows would be lost.
                this.Execute.Sql(@"CREATE TABLE Tb_Area_Old AS SELECT * FROM Tb_Area;");
                this.Execute.Sql(@"DROP TABLE Tb_Area;");
            }
            this.Execute.Sql(@"CREATE TABLE Tb_Area (
                              Id         INTEGER       NOT NULL
                                                       PRIMARY KEY AUTOINCREMENT,
                              Name       VARCHAR(32)  NOT NULL,
                              Url        VARCHAR(128)  NOT NULL,
                              IsDefult   BOOLEAN  NOT NULL,
                              RegionID   VARCHAR(32),
                              CreateTime DATETIME      NOT NULL,
                              UpdateTime DATETIME      NOT NULL);");
            if(hasAreas)
            {
                // Each old row is inserted with its own Id, and its RegionID value is stored in
                // the new text-typed column.
                this.Execute.Sql(@"INSERT INTO Tb_Area (Id,Name,Url,IsDefult,RegionID,CreateTime,UpdateTime) SELECT Id,Name,Url,IsDefult,RegionID,CreateTime,UpdateTime FROM Tb_Area_Old;");
                this.Execute.Sql(@"DROP TABLE Tb_Area_Old;");
            }
        }
    }
}
