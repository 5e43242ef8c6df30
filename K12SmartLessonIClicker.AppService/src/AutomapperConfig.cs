/*
 * Registers every object-to-object map the app service uses with AutoMapper's static Mapper. Cloud
 * API models become local entity rows, entities become page DTOs, and some DTOs go back to
 * entities. ConfigMapper must run before any Mapper.Map call that relies on these maps. Members
 * not named in a ForMember are matched by name, while the explicit lines bridge the cloud models'
 * lowercase and underscored names to entity properties.
 */
using AutoMapper;
using K12SmartLessonIClicker.AppService.ClassHome.Dto;
using K12SmartLessonIClicker.AppService.ClassRecord.Dto;
using K12SmartLessonIClicker.AppService.LessonResources.Dto;
using K12SmartLessonIClicker.EntityFramework.Entities;
using K12SmartLessonIClicker.Web.CloudModels;
using System.Collections.Generic;
using static K12SmartLessonIClicker.Web.CloudModels.CloudLocalityRegionModel;
using static K12SmartLessonIClicker.Web.CloudModels.CloudLoginModel;
using static K12SmartLessonIClicker.Web.CloudModels.CloudShoolModel.InSchoolListData;
using static K12SmartLessonIClicker.Web.CloudModels.CloudStudentModels;

namespace K12SmartLessonIClicker.AppService
{
    public class AutomapperConfig
    {
        public static void ConfigMapper()
        {
            // Initialize sets the process-wide static configuration, so a second call to
            // ConfigMapper replaces the earlier maps instead of adding to them.
            Mapper.Initialize(cfg =>
            {
                // Each map copies the members its two sides share; keys, times, foreign keys and
                // flags are filled by the service that maps, so no side's member list is checked.
                cfg.ForAllMaps((typeMap, map) => map.ValidateMemberList(MemberList.None));
                #region 登录 
                cfg.CreateMap<Tb_Area, AreaDetailDto>();
                

                #region 领取大礼包-写入数据到本地省市级数据
                // List here is the nested type brought in by the using static of
                // CloudLocalityRegionModel, not System.Collections.Generic.List<T>, so this maps
                // each cloud region item to a Tb_Area row.
                cfg.CreateMap<List, Tb_Area>().ForMember(dest => dest.Name, s => s.MapFrom(source => source.name))
                    .ForMember(dest => dest.Url, s => s.MapFrom(source => source.url));
                #endregion


                // The cloud login payload fills the user row: the cloud's file becomes FileDown
                // and file_up becomes FileUp, and the token and kid are stored for later cloud
                // calls.
                cfg.CreateMap<InLoginData, Tb_User>().ForMember(dest => dest.KId, s => s.MapFrom(source => source.kid))
                   .ForMember(dest => dest.FileDown, s => s.MapFrom(source => source.file))
                   .ForMember(dest => dest.FileUp, s => s.MapFrom(source => source.file_up))
                   .ForMember(dest => dest.Token, s => s.MapFrom(source => source.token))
                   .ForMember(dest => dest.Mobile, s => s.MapFrom(source => source.mobile));
                #endregion

                #region 课程

                #region 用户登录进入首页

                cfg.CreateMap<Tb_User, UserRequestDto>();



                #endregion

                #region 教辅页面

                // Two one-way maps are declared instead of ReverseMap, and each direction is
                // matched by name on its own.
                cfg.CreateMap<LibraryPackageDto, Tb_LibraryPackage>();
                cfg.CreateMap<Tb_LibraryPackage, LibraryPackageDto>();

                /*题目*/
                cfg.CreateMap<QuestionResourceDto, Tb_QuestionResource>();
                cfg.CreateMap<Tb_QuestionResource, QuestionResourceDto>();

                /*题组*/
                cfg.CreateMap<QuestionGroupDto, Tb_QusetionGroup>();
                cfg.CreateMap<Tb_QusetionGroup, QuestionGroupDto>();

                /*使用题*/
                cfg.CreateMap<UseQuestionDto, Tb_UseQuestion>().ReverseMap();
                #endregion

                #region 新版首页

                //班级Dto
                cfg.CreateMap<InSchoolListDataItem, Tb_School>().ForMember(dest => dest.SchoolCode, s => s.MapFrom(source => source.school_code))
                    .ForMember(dest => dest.TeacherName, s => s.MapFrom(source => source.name))
                    .ForMember(dest => dest.SchoolName, s => s.MapFrom(source => source.school_name))
                    .ForMember(dest => dest.SchoolToken, s => s.MapFrom(source => source.school_token))
                     .ForMember(dest => dest.CloudUserId, s => s.MapFrom(source => source.user_id));
                // Every member here except the last maps from the same name, which name matching
                // would already do; only SelectedTime takes a differently named source, the room
                // row's UpdateTime.
                cfg.CreateMap<Tb_ClassRoom, TeacherClassDto>()
                      .ForMember(dest => dest.CourseId, s => s.MapFrom(source => source.CourseId))
                      .ForMember(dest => dest.ClassName, s => s.MapFrom(source => source.ClassName))
                      .ForMember(dest => dest.GradeName, s => s.MapFrom(source => source.GradeName))
                      .ForMember(dest => dest.GradeId, s => s.MapFrom(source => source.GradeId))
                      .ForMember(dest => dest.CourseName, s => s.MapFrom(sourece => sourece.CourseName))
                      .ForMember(dest => dest.SelectedTime, s => s.MapFrom(sourece => sourece.UpdateTime));
                #endregion            
                #region 学生详情
                // The cloud's id becomes StudentId and its user_id becomes StudentUserId, so the
                // two identifiers stay in separate columns; device_sn links the student to a
                // clicker device serial.
                cfg.CreateMap<StudentDetails, Tb_Student>().ForMember(dest => dest.StudentId, s => s.MapFrom(source => source.id))
                      .ForMember(dest => dest.StudentUserId, s => s.MapFrom(source => source.user_id))
                      .ForMember(dest => dest.StudentName, s => s.MapFrom(source => source.name))
                      .ForMember(dest => dest.DeviceSN, s => s.MapFrom(source => source.device_sn))
                      .ForMember(dest => dest.SequenceNo, s => s.MapFrom(source => source.sequence_no));
                #endregion

                #region 本地资源
                // Tb_LibraryPackage also has maps from and to LibraryPackageDto; AutoMapper keys
                // maps by source and destination pair, so these are separate maps. Key and
                // CloudKey are renamed in both directions.
                cfg.CreateMap<ExerciserResourceDto, Tb_LibraryPackage>()
                    .ForMember(dest => dest.CloudKey, s => s.MapFrom(source => source.Key));
                cfg.CreateMap<Tb_LibraryPackage, ExerciserResourceDto>()
                    .ForMember(dest => dest.Key, s => s.MapFrom(source => source.CloudKey));
                #region 教学记录
                cfg.CreateMap<Tb_ClassRecordReport, RecordReportDto>();






                #endregion
                #endregion
                #endregion
            });
        }
    }
}
