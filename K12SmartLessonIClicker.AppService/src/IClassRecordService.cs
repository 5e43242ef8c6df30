using K12SmartLessonIClicker.AppService.ClassRecord.Dto;
using K12SmartLessonIClicker.AppService.QuestionWork.Dto;
using K12SmartLessonIClicker.Web.CloudModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace K12SmartLessonIClicker.AppService
{
    /// <summary>
    /// 习题业务接口
    /// </summary>
    public interface IClassRecordService
    {
        /// <summary>
        /// 获得指定Id的班级记录
        /// </summary>
        /// <param name="classRecordId"></param>
        List<ClassRecordDto> GetDBClassRecord(int classRecordId);
        /// <summary>
        /// 获取云服务器班级记录详情
        /// </summary>
        /// <param name="classRecordId"></param>
        RecordReportDto GetCloudClassRecordInfo(int classRecordId);
        /// <summary>
        /// 获取数据库端班级作业列表
        /// </summary>
        /// <param name="classRecordId"></param>
        RecordReportDto GetDBClassRecordInfo(int classRecordId);
        /// <summary>
        /// 获得班级所有记录
        /// </summary>
        /// <param name="classRecordId"></param>
        List<RecordDto> GetAllClassRecord(int classRecordId, int pageIndex, int pageSize);
        /// <summary>
        /// 根据题库ID查询该题目所有班级记录
        /// </summary>
        /// <param name="libraryId"></param>
        /// <param name="classId"></param>
        List<UseQuestionDto> GetUseQuestionByLibraryId(long libraryId, int classId, int courseId, int gradeId);
       

        /// <summary>
        /// 组合数据
        /// </summary>
        /// <param name="classRecordId"></param>
        QuestionWorkView GetQuestionWorkView(long classRecordId);
        /// <summary>
        /// 返回习题数据整合
        /// </summary>
        /// <param name="view"></param>
        ExerciseAnalyView GetQuestionAnaly(QuestionWorkView view);
        /// <summary>
        /// 返回习题详情数据整合
        /// </summary>
        /// <param name="questionId"></param>
        /// <param name="view"></param>
        ExerciseAnalyDetailsView GetQuestionAnalyDetails(int questionId, ExerciseAnalyView view);
        /// <summary>
        /// 根据记录名称查找作业表名称
        /// </summary>
        /// <param name="recordId"></param>
        long GetPackageIdByRecordName(long recordId);
        /// <summary>
        /// 作业上传
        /// </summary>
        /// <param name="recordId"></param>
        Task<string> UploadClassWork(long recordId);
        /// <summary>
        /// 根据班级Id获取本组本地未上传课堂记录列表
        /// </summary>
        /// <param name="currentClassRoomId"></param>
        List<ClassRecordDto> GetUnUploadClassRecordList(int currentClassRoomId);
        /// <summary>
        /// 删除本地班级记录
        /// </summary>
        /// <param name="classRecordId"></param>
        void DeleteClassRecord(long classRecordId);
        /// <summary>
        /// Removes a class record held on the cloud side.
        /// </summary>
        void DeleteCloudRecord(long classRecordId);
        void DeleteClassRecordByLibraryId(int id);
        /// <summary>
        /// Pages through cloud records by lastId, 10 per page unless perPage is given.
        /// </summary>
        Task<int> GetCloudRecord(int classId, int courseId, int types, int lastId, int perPage = 10);
        /// <summary>
        /// 保存本地数据
        /// </summary>
        /// <param name="cloudExerciseId"></param>
        Task<bool> GetClodRecordDetails( int classId,int cloudExerciseId);
        /// <summary>
        /// 保存从云服务器拿来的班级习题记录数据 20180110
        /// </summary>
        /// <param name="data"></param>
        void SaveExerciseAnalyView(ExerciseAnalyView data);
        /// <summary>
        /// 云服务器习题详情Info，返回设备信息耗时和答题时间
        /// </summary>
        /// <param name="exerciseId"></param>
        Task<CloudExerciseStudentDetailDataModel> GetExerciseStudentDetail(int exerciseId);
    }
}
