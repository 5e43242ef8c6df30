using K12SmartLessonIClicker.AppService.LessonResources.Dto;
using K12SmartLessonIClicker.AppService.QuestionWork.Dto;
using K12SmartLessonIClicker.Web.CloudModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace K12SmartLessonIClicker.AppService
{
    /// <summary>
    /// Exercise packages and their questions, read from a local path, a local id or a cloud id, and
    /// their publishing to the cloud.
    /// </summary>
    public interface IQuestionService
    {
        /// <summary>
        /// 新增课堂练习 (发布习题资源)
        /// </summary>
        Task<long> AddClassExercise(LibraryPackageDto model);

        /// <summary>
        /// 更新习题中题目的正确答案
        /// </summary>
        void UpdateExerciseQuestionAnswer(List<QuestionResourceDto> questions, long exerciseId, int isOpen = 0);

        /// <summary>
        /// 获取完整的习题
        /// </summary>
        /// <param name="id">习题本地ID</param>
        /// <param name="ids">习题中的题册主键ID</param>
        LibraryPackageDto GetExerciseInCludeQuestion(long id, long[] ids = null);

        /// <summary>
        /// 添加题目
        /// </summary>
        LibraryPackageDto AddQuestions(LibraryPackageDto model, string localPath);

        /// <summary>
        /// 异步添加题目
        /// </summary>
        LibraryPackageDto AsyncQuestions(LibraryPackageDto model, string localPath);

        /// <summary>
        /// 根据路径读取题目
        /// </summary>
        LibraryPackageDto GetQuestions(string localPath);

        /// <summary>
        /// 根据资源ID进行查找
        /// </summary>
        LibraryPackageDto GetQuestions(long id);

        /// <summary>
        /// 用于预览题目
        /// </summary>
        /// <param name="id">本地ID</param>
        /// <param name="questionView">需要查找的题目</param>
        LibraryPackageDto GetQuestions(long id, QuestionView[] questionView);

        /// <summary>
        /// 根据云资源ID查找题目
        /// </summary>
        /// <param name="ReportId">云资源ID</param>
        LibraryPackageDto GetCloudQuestions(long ReportId);

        /// <summary>
        /// Lookup by the cloud resource id, as opposed to GetLibraryPackageByID below, which takes
        /// the local id.
        /// </summary>
        ExerciserResourceDto GetLibraryPackageByCloudID(long cloudID);

        ExerciserResourceDto GetLibraryPackageByID(long id);

        /// <summary>
        /// Publishes exercises that were saved earlier but never posted; it takes no arguments and
        /// returns nothing.
        /// </summary>
        void PostHistoryUnPostExercise();

        /// <summary>
        /// 发布资源
        /// </summary>
        Task<int> CloudPostNewExercise(LibraryPackageDto model);
    }
}
