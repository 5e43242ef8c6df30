/*
 * Rebuilds Tb_ClassRecord so that TotalCorrectRate and AvgScore are declared NUMERIC, using
 * SQLite's create, copy, drop and rename sequence. Under SQLite type affinity, a NUMERIC column
 * keeps a fractional value such as 0.75 as a real number. The copied Hash, IsValid, AvgScore and
 * ScoreMode columns come from the Report migration. That migration has a lower version number, so
 * it runs first.
 */
using FluentMigrator;

namespace K12SmartLessonIClicker.Migrations
{
    [Migration(201906051046, "修改总正确率为float")]
    public class _201906051046_AlterTotalRateToFloat : FluentMigrator.Migration
    {


        public override void Down()
        {

        }

        public override void Up()
        {



            // The new table keeps the column names as spelled in the existing schema, including
            // PakcageId. It also keeps the same cascading foreign key to Tb_School.
            this.Execute.Sql(@"CREATE TABLE Tb_ClassRecord_Temp (
                                Id               INTEGER       NOT NULL
                                   PRIMARY KEY AUTOINCREMENT,
                                WorkName         VARCHAR (128),
                                PackageName      VARCHAR (128),
                                PakcageId        INTEGER       NOT NULL,
                                TotalCorrectRate NUMERIC       NOT NULL,
                                FKClassRoomId    INTEGER       NOT NULL,
                                CreateTime       DATETIME      NOT NULL,
                                UpdateTime       DATETIME      NOT NULL,
                                IsUpload         INTEGER       NOT NULL,
                                Hash             TEXT,
                                IsValid          INTEGER,
                                AvgScore         NUMERIC,
                                ScoreMode        INTEGER,
                                CONSTRAINT FK_Tb_ClassRecord_FKClassRoomId_Tb_School_Id FOREIGN KEY (
                                    FKClassRoomId
                                )
                                REFERENCES Tb_School (Id) ON DELETE CASCADE
                          ); ");
            // Id is copied explicitly, so references to class records by Id still point at the
            // same rows. The INSERT fails if any row has NULL in a column declared NOT NULL here,
            // such as TotalCorrectRate or IsUpload.
            this.Execute.Sql(@"INSERT INTO Tb_ClassRecord_Temp (Id,WorkName,PackageName,PakcageId,TotalCorrectRate,FKClassRoomId,CreateTime,UpdateTime,IsUpload,Hash,IsValid,AvgScore,ScoreMode) SELECT Id,WorkName,PackageName,PakcageId,TotalCorrectRate,FKClassRoomId,CreateTime,UpdateTime,IsUpload,Hash,IsValid,AvgScore,ScoreMode FROM Tb_ClassRecord;");
            this.Execute.Sql(@"DROP TABLE Tb_ClassRecord;");
            // The rename must follow the DROP, because until then the name Tb_ClassRecord is still
            // taken.
            this.Execute.Sql(@"ALTER TABLE Tb_ClassRecord_Temp RENAME TO Tb_ClassRecord;");

        }


    }
}
