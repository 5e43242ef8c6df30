/*
 * Rebuilds Tb_User so that KId is declared VARCHAR(32) NOT NULL. SQLite's ALTER TABLE cannot
 * change an existing column, so the code copies and renames instead. KId is parked in a scratch
 * column, and a table named Temp is created with the wanted schema. Every row is then copied
 * across with its Id kept, and Tb_User is dropped so that Temp can take its name.
 */
using FluentMigrator;

namespace K12SmartLessonIClicker.Migrations
{
    [Migration(201904011023, "AlterUserKidField")]
    public class AlterUserKidField : FluentMigrator.Migration
    {
        public override void Down()
        {

        }
        public override void Up()
        {
            // The scratch column temp holds each row's KId, and the copy below reads from it.
            this.Execute.Sql("ALTER TABLE Tb_User ADD COLUMN temp varchar(32);");
            this.Execute.Sql("update Tb_User set temp=KId;");
            this.Execute.Sql(@"CREATE TABLE Temp (
                              Id         INTEGER       NOT NULL
                                                       PRIMARY KEY AUTOINCREMENT,
                              KId        VARCHAR(32)  NOT NULL,
                              Account    VARCHAR(32)  NOT NULL,
                              Password   VARCHAR(32),
                              Token      VARCHAR(256) NOT NULL,
                              FileDown   VARCHAR(128) NOT NULL,
                              FileUp     VARCHAR(128) NOT NULL,
                              Mobile     VARCHAR(128) NOT NULL,
                              IsValid    INTEGER,
                              CreateTime DATETIME      NOT NULL,
                              UpdateTime DATETIME      NOT NULL,
                              FKAreaId   INTEGER       NOT NULL,
                              CONSTRAINT FK_Tb_User_FKAreaId_Tb_Area_Id FOREIGN KEY(
                                  FKAreaId
                              )
                              REFERENCES Tb_Area(Id) ON DELETE CASCADE
                          ); ");
            // The scratch column exists only in the old table, so it is discarded along with that
            // table. The INSERT fails if any copied row is NULL in a column that Temp declares NOT
            // NULL.
            this.Execute.Sql(@"INSERT INTO Temp (Id,KId,Account,Password,Token,FileDown,FileUp,Mobile,IsValid,CreateTime,UpdateTime,FKAreaId) SELECT Id,temp ,Account,Password,Token,FileDown,FileUp,Mobile,IsValid,CreateTime,UpdateTime,FKAreaId FROM Tb_User;");
            this.Execute.Sql(@"DROP TABLE Tb_User;");
            // The rename can only succeed after the DROP has freed the name Tb_User.
            this.Execute.Sql(@"ALTER TABLE Temp RENAME TO Tb_User;");

        }
    }
}
