/*
 * Contract for exercise resources: clearing local lesson-preparation data, fetching cloud
 * exercises filtered by grade, semester, source and library, and paging or deleting local entries.
 */
using K12SmartLessonIClicker.AppService.LessonResources.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace K12SmartLessonIClicker.AppService
{
    public interface ILessonResourcesService
    {
        /// <summary>
        /// 清理本地备课数据
        /// </summary>
        void DeleteByCloudResource();

        /// <summary>
        /// 获取云平台习题资源
        /// </summary>
        Task<CloudExercisesDto> GetCloudExcriseBasicData(int gradeId, int semesterId, int source, int library, int lastId = 0, int limit = 20);

        /// <summary>
        /// 分页获取本地资源
        /// </summary>
        List<ExerciserResourceDto> GetExercisesDatasPagingByFKid(int pageNo, int pageSize);

        /// <summary>
        /// 删除
        /// </summary>
        void DeleteExercisesData(ExerciserResourceDto ExerciserResourceDto);

        /// <summary>
        /// Takes no arguments and returns nothing, so callers get no result to check.
        /// </summary>
        void UpdataNewResource();
    }
}
