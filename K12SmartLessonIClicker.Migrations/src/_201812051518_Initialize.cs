/*
 * Builds the app's first database schema as one FluentMigrator migration, version 201812051518. Up
 * creates eleven tables, each only when no table of that name exists, and links most of them with
 * Int64 foreign keys that cascade on delete: area, then user, then school, then classroom and
 * library package, then student and class record, then question use and student result. Parent
 * tables come first because each foreign key must name a table built earlier in the same Up call.
 * Down has an empty body, so rolling back this version removes nothing.
 */
using System;
using FluentMigrator;

namespace K12SmartLessonIClicker.Migrations
{
    /// <summary>
    /// 初次建立数据表
    /// </summary>
    [Migration(201812051518,"初始化数据表")]
    public class _201812051518_Initialize:Migration
    {
        /// <summary>
        /// FluentMigrator calls this when migrating below version 201812051518. With no statements
        /// here, every table and row created by Up stays in place.
        /// </summary>
        public override void Down()
        {
           
        }

        /// <summary>
        /// Each table is guarded by its own Exists check, so a database that already holds some of
        /// these tables gets only the missing ones. An existing table keeps its current columns
        /// even if they differ from the definitions below. The checks run in code order, so no
        /// child table is created before the parent its foreign key names.
        /// </summary>
        public override void Up()
        {
            //建立区域信息表
            if (!Schema.Table("Tb_Area").Exists())
            {
                // Root of the cascade chain: deleting an area row removes its users and, through
                // them, their schools, classrooms, packages, students, class records and answer
                // rows. Name and Url use AsCustom, so the raw VARCHAR type text goes to the
                // database as written. IsDefult is a NOT NULL boolean, so every insert must supply
                // it.
                Create.Table("Tb_Area")
                    .WithColumn("Id").AsInt64().PrimaryKey().Identity()//区域Id
                    .WithColumn("Name").AsCustom("VARCHAR(32)").NotNullable()/*区域名称*/
                    .WithColumn("Url").AsCustom("VARCHAR(128)").NotNullable()/*云平台网络地址*/
                    .WithColumn("IsDefult").AsBoolean().NotNullable()/*是否是默认地址*/
                    .WithColumn("CreateTime").AsDateTime().NotNullable()/*创建时间*/
                    .WithColumn("UpdateTime").AsDateTime().NotNullable()/*更新时间*/
                ;
            }

            //建立登陆账户表
            if (!Schema.Table("Tb_User").Exists())
            {
                // FKAreaId is NOT NULL and references Tb_Area.Id with ON DELETE CASCADE, so a user
                // row can only be inserted after its area exists. Password and IsValid are
                // explicitly nullable. FileDown, FileUp and Mobile state no nullability, so they
                // take the generator's default. KId is an Int32 kept apart from the Int64 identity
                // Id.
                Create.Table("Tb_User")
                    .WithColumn("Id").AsInt64().PrimaryKey().Identity()//用户Id
                    .WithColumn("KId").AsInt32().NotNullable()/*用户Id*/
                    .WithColumn("Account").AsCustom("VARCHAR(32)").NotNullable()/*登陆账号*/
                    .WithColumn("Password")/*登陆密码*/
                        .AsCustom("VARCHAR(32)").Nullable()
                    .WithColumn("Token")/*云平台登陆验证码*/
                        .AsCustom("VARCHAR(256)").NotNullable()
                    .WithColumn("FileDown")/*下载资源文件夹路径*/
                        .AsCustom("VARCHAR(128)")
                    .WithColumn("FileUp")/*上传资源文件夹路径*/
                        .AsCustom("VARCHAR(128)")
                    .WithColumn("Mobile")/*用户手机号码*/
                        .AsCustom("VARCHAR(128)")
                    .WithColumn("IsValid").AsInt32().Nullable()/*需求未知预存字段*/
                    .WithColumn("CreateTime").AsDateTime().NotNullable()/*登陆时间*/
                    .WithColumn("UpdateTime").AsDateTime().NotNullable()/*在线时间*/

                    .WithColumn("FKAreaId").AsInt64().NotNullable()/*当前服务器Id*/
                        .ForeignKey("Tb_Area","Id").OnDelete(System.Data.Rule.Cascade)
                ;
            }
            //建立学校基本信息表
            if (!Schema.Table("Tb_School").Exists())
            {
                // FKUserId ties each school to one user and cascades, so removing a user removes
                // its schools and everything below them. SchoolName and LocationAvatar may be
                // null. TeacherName, SchoolCode, SchoolToken, IsSelected and CloudUserId must be
                // given on insert.
                Create.Table("Tb_School")
                    .WithColumn("Id").AsInt64().PrimaryKey().Identity()//学校Id
                    .WithColumn("TeacherName")/*教师名称*/
                        .AsCustom("VARCHAR(32)").NotNullable()
                    .WithColumn("SchoolName")/*学校名字*/
                        .AsCustom("VARCHAR(32)").Nullable()
                    .WithColumn("SchoolCode")/*学校代码*/
                        .AsCustom("VARCHAR(32)").NotNullable()
                    .WithColumn("SchoolToken")/*学校账户*/
                        .AsCustom("VARCHAR(256)").NotNullable()
                    .WithColumn("IsSelected")/*是否被选择*/
                        .AsBoolean().NotNullable()
                    .WithColumn("CloudUserId")/*云平台教师Id*/
                        .AsInt32().NotNullable()
                    .WithColumn("LocationAvatar")/*教师头像*/
                        .AsCustom("VARCHAR(256)").Nullable()
                    .WithColumn("CreateTime").AsDateTime().NotNullable()/*创建时间*/
                    .WithColumn("UpdateTime").AsDateTime().NotNullable()/*更新时间*/

                    .WithColumn("FKUserId").AsInt64().NotNullable()/*账户Id*/
                        .ForeignKey("Tb_User", "Id").OnDelete(System.Data.Rule.Cascade)
                ;
            }

            //建立用户班级信息表
            if (!Schema.Table("Tb_ClassRoom").Exists())
            {
                // TeacherId, ClassId, GradeId and CourseId are plain Int32 columns with no
                // constraint. Only FKSchoolId is a foreign key, and it cascades, so deleting a
                // school also removes its classrooms and their students and class records.
                Create.Table("Tb_ClassRoom")
                    .WithColumn("Id").AsInt64().PrimaryKey().Identity()//班级Id

                    .WithColumn("TeacherId")/*教师Id*/
                        .AsInt32().NotNullable()
                    .WithColumn("ClassId")/*班级Id*/
                        .AsInt32().NotNullable()
                    .WithColumn("ClassName")/*班级名称*/
                        .AsCustom("VARCHAR(32)").NotNullable()
                    .WithColumn("GradeName")/*年级名称*/
                        .AsCustom("VARCHAR(32)").NotNullable()
                    .WithColumn("CourseId")/*课程Id*/
                        .AsInt32().NotNullable()
                    .WithColumn("GradeId")/*年级Id*/
                        .AsInt32().NotNullable()
                    .WithColumn("CourseName")/*课程名称*/
                        .AsCustom("VARCHAR(32)").NotNullable()
                    .WithColumn("CreateTime").AsDateTime().NotNullable()/*创建时间*/
                    .WithColumn("UpdateTime").AsDateTime().NotNullable()/*更新时间*/

                    .WithColumn("FKSchoolId").AsInt64().NotNullable()/*学校Id*/
                        .ForeignKey("Tb_School", "Id").OnDelete(System.Data.Rule.Cascade)
                ;
            }

            //建立资源教程信息表
            if (!Schema.Table("Tb_LibraryPackage").Exists())
            {
                // Hangs off Tb_School through a cascading FKSchoolId. Most descriptive columns are
                // nullable, but GradeId, CourseId and RealCreateTimes are NOT NULL and must be set
                // on insert. RealCreateTimes is stored separately from CreateTime and UpdateTime,
                // which every table carries as NOT NULL datetimes.
                Create.Table("Tb_LibraryPackage")
                    .WithColumn("Id").AsInt64().PrimaryKey().Identity()//Id

                    .WithColumn("CloudId")/*云Id*/
                        .AsInt32().Nullable()
                    .WithColumn("Title")/*标题*/
                        .AsCustom("VARCHAR(128)").Nullable()
                    .WithColumn("Type")/*类型*/
                        .AsInt32().Nullable()
                    .WithColumn("CloudKey")/*云Key*/
                        .AsCustom("VARCHAR(256)").Nullable()
                    .WithColumn("GradeId")/*年级Id*/
                        .AsInt32().NotNullable()
                    .WithColumn("CourseId")/*课程Id*/
                        .AsInt32().NotNullable()
                    .WithColumn("SemesterId")/*学期Id*/
                        .AsInt32().Nullable()
                    .WithColumn("SourceId")/*教材版本Id*/
                        .AsInt32().Nullable()
                    .WithColumn("LibraryId")/*资源分类Id*/
                        .AsInt32().Nullable()
                    .WithColumn("LocationPath")/*本地存储路径*/
                        .AsCustom("VARCHAR(256)").Nullable()
                    .WithColumn("CreateTime").AsDateTime().NotNullable()/*创建时间*/
                    .WithColumn("UpdateTime").AsDateTime().NotNullable()/*更新时间*/

                    .WithColumn("IsNew").AsInt32().Nullable()/*是否是最新资源*/
                    .WithColumn("Power").AsInt32().Nullable()/*是否收费*/
                    .WithColumn("RealCreateTimes").AsDateTime().NotNullable()/*资源创建时间*/

                    .WithColumn("FKSchoolId").AsInt64().NotNullable()/*学校Id*/
                        .ForeignKey("Tb_School", "Id").OnDelete(System.Data.Rule.Cascade)
                ;
            }
            //建立习题资源表
            if (!Schema.Table("Tb_QuestionResource").Exists())
            {
                // FKPackageId and FKQusetionGroupId are plain NOT NULL Int64 columns with no
                // ForeignKey call. The database therefore does not check that the package or group
                // exists, and cascade deletes from Tb_LibraryPackage do not reach these rows. For
                // the same reason this table can be created before Tb_QusetionGroup. Content,
                // Explain and Answer use AsString, which maps to the provider's default string
                // type rather than a fixed VARCHAR length.
                Create.Table("Tb_QuestionResource")
                    .WithColumn("Id").AsInt64().PrimaryKey().Identity()//Id

                    .WithColumn("UUId")/*原UUId*/
                        .AsCustom("VARCHAR(128)").NotNullable()
                    .WithColumn("Number")/*题目序号*/
                        .AsInt32().Nullable()
                    .WithColumn("Options")/*选项个数*/
                        .AsInt32().Nullable()
                    .WithColumn("Type")/*题目类型*/
                        .AsInt32().NotNullable()
                    .WithColumn("Content")/*题目内容*/
                        .AsString().Nullable()
                    .WithColumn("Explain")/*题目解析*/
                        .AsString().Nullable()
                    .WithColumn("Answer")/*题目答案*/
                        .AsString().Nullable()
                    .WithColumn("CreateTime").AsDateTime().NotNullable()/*创建时间*/
                    .WithColumn("UpdateTime").AsDateTime().NotNullable()/*更新时间*/

                    .WithColumn("FKPackageId").AsInt64().NotNullable()/*资源包Id*/
                    .WithColumn("FKQusetionGroupId").AsInt64().NotNullable()/*题目分类Id*/
                ;
            }
            //建立习题分类表
            if (!Schema.Table("Tb_QusetionGroup").Exists())
            {
                // As in Tb_QuestionResource, FKPackageId has no constraint, so these rows remain
                // when their package row is deleted. Order is stored as VARCHAR(32) text, so an
                // ORDER BY on it compares strings: "10" sorts before "9".
                Create.Table("Tb_QusetionGroup")
                    .WithColumn("Id").AsInt64().PrimaryKey().Identity()//Id

                    .WithColumn("Order")/*原Order*/
                        .AsCustom("VARCHAR(32)").NotNullable()
                    .WithColumn("Title")/*标题*/
                        .AsString().NotNullable()
                    .WithColumn("Number")/*类型包括总题数*/
                        .AsInt32().NotNullable()
                    .WithColumn("QType")/*问题类型*/
                        .AsInt32().Nullable()
                    .WithColumn("CreateTime").AsDateTime().NotNullable()/*创建时间*/
                    .WithColumn("UpdateTime").AsDateTime().NotNullable()/*更新时间*/

                    .WithColumn("FKPackageId").AsInt64().NotNullable()/*资源包Id*/
                ;
            }

            //建立学生信息表
            if (!Schema.Table("Tb_Student").Exists())
            {
                // Students cascade from Tb_ClassRoom through FKClassRoomId. StudentId is the only
                // required student field. DeviceSN, SequenceNo and GroupName are limited to 16, 8
                // and 16 characters by their VARCHAR sizes.
                Create.Table("Tb_Student")
                    .WithColumn("Id").AsInt64().PrimaryKey().Identity()//Id
                    .WithColumn("StudentId")/*学生Id*/
                        .AsInt32().NotNullable()
                    .WithColumn("StudentUserId")/*学生Id*/
                        .AsInt32().Nullable()
                    .WithColumn("StudentName")/*学生姓名*/
                        .AsCustom("VARCHAR(32)").Nullable()
                    .WithColumn("DeviceSN")/*硬件Id*/
                        .AsCustom("VARCHAR(16)").Nullable()
                    .WithColumn("SequenceNo")/*学号*/
                        .AsCustom("VARCHAR(8)").Nullable()
                    .WithColumn("GroupName")/*学生座位-组名*/
                        .AsCustom("VARCHAR(16)").Nullable()
                    .WithColumn("GroupIndex")/*学生座位-组ID*/
                        .AsInt32().Nullable()
                    .WithColumn("CreateTime").AsDateTime().NotNullable()/*创建时间*/
                    .WithColumn("UpdateTime").AsDateTime().NotNullable()/*更新时间*/
                    .WithColumn("FKClassRoomId").AsInt64().NotNullable()/*班级Id*/
                        .ForeignKey("Tb_ClassRoom", "Id").OnDelete(System.Data.Rule.Cascade)
                ;
            }
            //建立班级记录表
            if (!Schema.Table("Tb_ClassRecord").Exists())
            {
                // The ForeignKey call after FKClassRoomId applies to that column, because
                // FluentMigrator attaches modifiers to the most recently declared column;
                // indentation does not change this. PakcageId is a NOT NULL Int64 with no
                // constraint, so a record keeps its value after the package is gone.
                // TotalCorrectRate and IsUpload are NOT NULL integers.
                Create.Table("Tb_ClassRecord")
                    .WithColumn("Id").AsInt64().PrimaryKey().Identity()//Id
                    .WithColumn("WorkName")/*课程名称*/
                        .AsCustom("VARCHAR(128)").Nullable()
                    .WithColumn("PackageName")/*资源包名称*/
                        .AsCustom("VARCHAR(128)").Nullable()
                    .WithColumn("PakcageId")/*资源Id*/
                        .AsInt64().NotNullable()
                    .WithColumn("TotalCorrectRate")/*总正确率*/
                        .AsInt32().NotNullable()
                    .WithColumn("FKClassRoomId").AsInt64().NotNullable()/*班级Id*/
                    .ForeignKey("Tb_ClassRoom", "Id").OnDelete(System.Data.Rule.Cascade)
                    .WithColumn("CreateTime").AsDateTime().NotNullable()/*创建时间*/
                    .WithColumn("UpdateTime").AsDateTime().NotNullable()/*更新时间*/
                    .WithColumn("IsUpload")/*是否上传*/
                        .AsInt32().NotNullable()
                ;
            }
            //建立课程使用记录表
            if (!Schema.Table("Tb_UseQuestion").Exists())
            {
                // Created after Tb_ClassRecord because FKClassRecordId references it with cascade,
                // so deleting a class record removes its question-use rows. QuestionId is nullable
                // and has no constraint. TakeTime and CorrectRate are NOT NULL integers.
                Create.Table("Tb_UseQuestion")
                    .WithColumn("Id").AsInt64().PrimaryKey().Identity()//Id
                    .WithColumn("QuestionId")/*题目Id*/
                        .AsInt64().Nullable()
                    .WithColumn("QuestionAnswer")/*题目答案*/
                        .AsCustom("VARCHAR(128)").Nullable()
                    .WithColumn("TakeTime")/*作答时间*/
                        .AsInt32().NotNullable()
                    .WithColumn("CorrectRate")/*正确率*/
                        .AsInt32().NotNullable()
                    .WithColumn("CreateTime").AsDateTime().NotNullable()/*创建时间*/
                    .WithColumn("UpdateTime").AsDateTime().NotNullable()/*更新时间*/
                    .WithColumn("FKClassRecordId").AsInt64().NotNullable()/*班级记录Id*/
                    .ForeignKey("Tb_ClassRecord", "Id").OnDelete(System.Data.Rule.Cascade)
                ;
            }
            //建立学生答题记录表
            if (!Schema.Table("Tb_QuestionResult").Exists())
            {
                // Created last because it references both Tb_UseQuestion and Tb_ClassRecord, each
                // through a cascading NOT NULL key. A result row is removed when either parent is
                // deleted. Deleting a class record reaches it both directly and through its
                // question-use rows. StudentId is a nullable Int64 with no key to Tb_Student, so
                // results stay when students are deleted.
                Create.Table("Tb_QuestionResult")
                    .WithColumn("Id").AsInt64().PrimaryKey().Identity()//Id
                    .WithColumn("StudentId")/*学生Id*/
                        .AsInt64().Nullable()
                    .WithColumn("Result")/*学生选项*/
                        .AsCustom("VARCHAR(16)").NotNullable()
                    .WithColumn("Judge")/*学生选项的正确性*/
                        .AsInt32().NotNullable()
                    .WithColumn("CreateTime").AsDateTime().NotNullable()/*创建时间*/
                    .WithColumn("UpdateTime").AsDateTime().NotNullable()/*更新时间*/
                    .WithColumn("FKUseQuestionId").AsInt64().NotNullable()/*题目Id*/
                    .ForeignKey("Tb_UseQuestion", "Id").OnDelete(System.Data.Rule.Cascade)
                    .WithColumn("FKClassRecordId").AsInt64().NotNullable()/*班级记录Id*/
                    .ForeignKey("Tb_ClassRecord", "Id").OnDelete(System.Data.Rule.Cascade)
                ;
            }


        }

    }
}
