/*
 * Contract for a teacher's classes and students. They load from the cloud asynchronously with an
 * int result, or from the local database when offline. Classes are listed as TeacherClassDto, and
 * a class's selection time can be saved.
 */
using K12SmartLessonIClicker.AppService.ClassHome.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace K12SmartLessonIClicker.AppService
{
    /// <summary>
    /// 班级应用层接口
    /// </summary>
   public interface IClassHomeService
    {
        Task<int> RequestCloudTeacherInformation();

        List<TeacherClassDto> GetClassListByFkId();

        int UpdateSelectTime(TeacherClassDto teacherClassInfo);
        /// <summary>
        /// 通过云服务器加载学员班级信息
        /// </summary>
        Task<int> RequestCloudStudentInfomation();
        /// <summary>
        /// 通过本地数据库加载学员班级信息
        /// </summary>
        void GetStudentDataByOffline();
    }
}
