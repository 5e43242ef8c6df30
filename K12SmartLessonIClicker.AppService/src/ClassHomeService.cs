/*
 * Pulls a teacher's classes and courses, and then one class's students, from a cloud platform into
 * local repositories, and fills the static caches that other code reads.
 * RequestCloudTeacherInformation sets the platform headers, reads user/info, builds one classroom
 * row per class and course pair, downloads the teacher avatar, and hands the rows to
 * AddTeacherRoomList to be reconciled. UpdateSelectTime picks one classroom and stores its ids in
 * ForeignKeyIdCache and ClassLoginDataCache. RequestCloudStudentInfomation and
 * GetStudentDataByOffline read those ids, so a class must be selected before students are loaded.
 * Each catch block logs the innermost exception and returns a default instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using AutoMapper;
using K12SmartLessonIClicker.AppService.ClassHome.Dto;
using K12SmartLessonIClicker.Common;
using K12SmartLessonIClicker.Data.Platform;
using K12SmartLessonIClicker.EntityFramework.Entities;
using K12SmartLessonIClicker.Strings;
using K12SmartLessonIClicker.Web;
using K12SmartLessonIClicker.Web.CloudModels;
using System.IO;
using Newtonsoft.Json;

namespace K12SmartLessonIClicker.AppService
{
    public class ClassHomeService : IClassHomeService
    {
        #region Ctor

        /// <summary>
        /// All three repositories come from the one unit of work, and the methods persist whatever
        /// they staged in any of them by calling its Commit.
        /// </summary>
        private readonly Repository<Tb_ClassRoom> _classHomeRepository;

        private readonly Repository<Tb_Student> _studentNewRepository;

        private readonly Repository<Tb_School> _schoolNewReposeitory; 

        private readonly IUnitOfWork _unitOfWork;

        private readonly ILogService _logService;
 
        private readonly IHttpPlatFormClient _httpPlatform;

        public ClassHomeService(IUnitOfWork unitOfWork, ILogService logService, IHttpPlatFormClient httpPlatFormClient)
        {
            _unitOfWork = unitOfWork;
            _logService = logService;

            _classHomeRepository = _unitOfWork.Repository<Tb_ClassRoom>();
            _studentNewRepository = _unitOfWork.Repository<Tb_Student>();
            _schoolNewReposeitory = _unitOfWork.Repository<Tb_School>(); 

            _httpPlatform = httpPlatFormClient;

        }

        #endregion

        #region Public Members
        /// <summary>
        /// Returns the value of AddTeacherRoomList, which is the Commit result. It returns 0 when
        /// the status is not 200, when the response holds no class and course pair, or when any
        /// exception is caught.
        /// </summary>
        public async Task<int> RequestCloudTeacherInformation()
        {
            int result = 0;

            try
            {
                var teacherList = new List<Tb_ClassRoom>();

                var teacherRequestList = new List<TeacherClassDto>();

                // The route travels in the k12url header while the request itself always goes to
                // BaseUrl. The student request uses the same scheme with another route.
                _httpPlatform.AddRequestHeader("k12url", "user/info");

                _httpPlatform.AddRequestHeader("k12token", UserDataCache.SchoolToken);

                _httpPlatform.AddRequestHeader("k12code", UserDataCache.SchoolCode);

                _httpPlatform.AddRequestHeader("k12app", "bp");

                _httpPlatform.AddRequestHeader("k12av", "1");

                var response =
                    await _httpPlatform.GetAsync(CloudApiAddress.BaseUrl);

                var teacherJson = await response.Content.ReadAsStringAsync();

                var responseModel = JsonHelper.JsonToEntity<CloudTeacherModel>(teacherJson);

                // Any status other than 200 leaves result at 0 and changes neither the store nor
                // the avatar cache.
                if (responseModel.status == 200)
                {
                    var headerPath = string.Empty;

                    // One row is built for each course of each class. For example, two classes
                    // with three and one courses give four rows, all with the same teacher id and
                    // the current school id.
                    foreach (var classItem in responseModel.data.@class)
                    {
                        foreach (var courseItem in classItem.course)
                        {
                            var teacherInfo = new Tb_ClassRoom();
                            teacherInfo.TeacherId = responseModel.data.teacher_id;
                            teacherInfo.ClassId = classItem.id;
                            teacherInfo.ClassName = classItem.name;
                            teacherInfo.GradeName = classItem.grade_name;
                            teacherInfo.GradeId = classItem.grade_id;
                            teacherInfo.CourseId = courseItem.id;
                            teacherInfo.CourseName = courseItem.name;
                            teacherInfo.CreateTime = DateTime.Now;
                            teacherInfo.FKSchoolId=ForeignKeyIdCache.CurrentSchoolId;

                            // The teacher id, avatar and download are handled inside the inner
                            // loop, so they repeat once per pair with the same values. After the
                            // first pass, DownLoadHeaderImage finds the file already on disk and
                            // only returns its path.
                            UserDataCache.TeacherId = responseModel.data.teacher_id;
                            UserDataCache.ImagePath = responseModel.data.avatar;
                            // The result is null for an empty avatar path or a failed download,
                            // and in that case the cached image path is cleared.
                            var imagepath =await DownLoadHeaderImage(responseModel.data.avatar);
                            if (imagepath != null)
                            {
                                headerPath = imagepath;
                                ClassLoginDataCache.TeacherImagePath = imagepath;
                            }
                            else
                            {
                                ClassLoginDataCache.TeacherImagePath =string.Empty;
                            }
                            teacherList.Add(teacherInfo);

                            teacherRequestList.Add(Mapper.Map<TeacherClassDto>(teacherInfo));
                        }
                    }
                    // headerPath stays empty when no pair was seen or every download returned
                    // null. In that case the school's stored avatar is left as it was.
                    if (headerPath != string.Empty)
                    {
                        UpdataHeaderImage(headerPath);
                    }
                    else
                    {
                        ClassLoginDataCache.TeacherImagePath = string.Empty;
                    }
                    // Skipping an empty list keeps the stored classrooms from being wiped out by
                    // an empty response. AddTeacherRoomList would also fail on First with an empty
                    // list.
                    if (teacherList.Count > 0)
                    {
                        result = AddTeacherRoomList(teacherList);
                    }
                }
            }
            catch (Exception ex)
            {
                // Wrapper exceptions are peeled off so the log shows the root cause. The same loop
                // appears in every catch block here.
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                _logService.WriteErrorLog(typeof(ClassHomeService), ex);
            }
            return result;
        }

        private void UpdataHeaderImage(string headerPath)
        {
            try
            {
                // First throws when no school row has the current school id. The exception is
                // caught and logged, and the avatar is not saved.
                var academicityInfo =
                 _schoolNewReposeitory.Get(p => p.Id == ForeignKeyIdCache.CurrentSchoolId).First();
                academicityInfo.LocationAvatar =headerPath;
                _unitOfWork.Commit();
            }
            catch (Exception ex)
            {
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                _logService.WriteErrorLog(typeof(ClassHomeService), ex);
            }
        }


        /// <summary>
        /// Reads without change tracking, so the returned DTOs cannot be used to write changes
        /// back. UserDataCache.TeacherId ends up as the teacher of the last row, and stays
        /// unchanged when the school has no rows.
        /// </summary>
        public List<TeacherClassDto> GetClassListByFkId()
        {
            var teacherList = new List<TeacherClassDto>();
            foreach (var classInfo in _classHomeRepository.FindAsNoTracking(p => p.FKSchoolId== ForeignKeyIdCache.CurrentSchoolId))
            {
                teacherList.Add(Mapper.Map<TeacherClassDto>(classInfo));
                UserDataCache.TeacherId = classInfo.TeacherId;
            }
            return teacherList;
        }

        /// <summary>
        /// The classroom is matched by class, course and grade names within the current school, not
        /// by ids. When several rows match, the first one wins. Returns the Commit result, or 0
        /// when nothing matches or an error occurs. The information log is written even when
        /// nothing matched.
        /// </summary>
        public int UpdateSelectTime(TeacherClassDto teacherClassInfo)
        {
            var result = 0;

            try
            {
                var infoList =
                _classHomeRepository.Get(
                    p =>p.ClassName==teacherClassInfo.ClassName&&p.CourseName==teacherClassInfo.CourseName&&
                    p.GradeName==teacherClassInfo.GradeName&&p.FKSchoolId==ForeignKeyIdCache.CurrentSchoolId)
                        .ToList();

                if (infoList.Count > 0)
                {
                    var classInfo = infoList.First();

                    // CurrentClassRoomId becomes the foreign key for every student read or written
                    // later. ClassLoginDataCache.ClassId is the cloud class id sent in the student
                    // request.
                    ForeignKeyIdCache.CurrentClassRoomId = classInfo.Id;

                    ClassLoginDataCache.IsLogin = true;

                    ClassLoginDataCache.GradeName = classInfo.GradeName;

                    ClassLoginDataCache.ClassId = classInfo.ClassId;

                    ClassLoginDataCache.ClassName = classInfo.ClassName;

                    ClassLoginDataCache.CourseId = classInfo.CourseId;

                    ClassLoginDataCache.CoureseName = classInfo.CourseName;

                    ClassLoginDataCache.GradeId = classInfo.GradeId;

                    // Only the update time is changed on the row, and the selection itself lives
                    // in the caches. Commit persists that timestamp.
                    classInfo.UpdateTime = DateTime.Now;

                    result = _unitOfWork.Commit();
                }
                _logService.WriteInformationLog(typeof(ClassHomeService), "更新班级选中时间成功,用户Id:");
            }
            catch (Exception ex)
            {
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                _logService.WriteErrorLog(typeof(ClassHomeService), ex);
            }
            return result;
        }


        /// <summary>
        /// Returns the local file path of the avatar. An empty input returns null at once. A null
        /// input fails in Path.Combine, lands in the catch, and also returns null.
        /// </summary>
        public async Task<string> DownLoadHeaderImage(string cloudImagePath)
        {
            try
            {
                if (cloudImagePath == string.Empty)
                {
                    return null;
                }
                using (WebClient webClient = new WebClient())
                {
                    // Local files are keyed by file name alone. If a file with that name already
                    // exists, it is reused and nothing is downloaded.
                    string imageName = Path.GetFileName(cloudImagePath);

                    // Path.Combine with a single argument returns it unchanged, so downPath is the
                    // configured images folder.
                    string downPath = Path.Combine(FilePathConstants.DOWNLOAD_FILE_IMAGES_PATH);

                    DirectoryInfo saveDir = new DirectoryInfo(downPath);
                    if (!saveDir.Exists)
                    {
                        saveDir.Create();
                    }

                    if (!File.Exists(Path.Combine(downPath, imageName)))
                    {
                        // The full URL is UserDataCache.FileUrl followed directly by the cloud
                        // path, with no separator added between them.
                        var cloudUrl = new Uri(UserDataCache.FileUrl + cloudImagePath);

                        await webClient.DownloadFileTaskAsync(cloudUrl, Path.Combine(downPath, imageName));
                    }

                    return Path.Combine(downPath, imageName);
                }
            }
            catch (Exception ex)
            {
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                _logService.WriteErrorLog(typeof (ClassHomeService), ex);
                return null;
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Brings the stored classrooms of one teacher in the current school in line with the new
        /// list and commits once. For example, stored pairs (1,A) and (1,B) with new pairs (1,A)
        /// and (2,A) delete (1,B), update (1,A) and add (2,A). The teacher id is taken from the
        /// first item, so the list must not be empty. An empty list ends in the catch and returns
        /// 0.
        /// </summary>
        private int AddTeacherRoomList(List<Tb_ClassRoom> teacherList)
        {
            var result = 0;

            try
            {
                var teacherId = teacherList.First().TeacherId;

                foreach (var item in
                    _classHomeRepository.Find(p => p.TeacherId == teacherId &&p.FKSchoolId==ForeignKeyIdCache.CurrentSchoolId))
                {
                    // A stored row survives only if the new list holds the same ClassId and
                    // CourseId.
                    if (teacherList.FirstOrDefault(p => p.ClassId == item.ClassId && p.CourseId == item.CourseId) == null)
                    {
                        _classHomeRepository.Delete(item);
                    }
                }

                foreach (var item in teacherList)
                {
                    // This lookup does not filter on school, unlike the deletion above. A row for
                    // the same teacher, class and course under another school is updated, and its
                    // FKSchoolId is moved to the current school.
                    var list = _classHomeRepository.Get(p => p.ClassId == item.ClassId && p.CourseId == item.CourseId&&p.TeacherId==item.TeacherId).ToList();

                    if (list.Count == 0)
                    {
                        _classHomeRepository.Add(item);
                    }
                    else
                    {
                        // Ids and GradeId stay as stored. Only the names and the school key are
                        // copied from the new item.
                        var updateItem = list.First();

                        updateItem.ClassName = item.ClassName;

                        updateItem.CourseName = item.CourseName;

                        updateItem.GradeName = item.GradeName;
                        updateItem.FKSchoolId = item.FKSchoolId;

                        _classHomeRepository.Update(updateItem);
                    }
                }

                result= _unitOfWork.Commit();
                _logService.WriteInformationLog(typeof(ClassHomeService), "添加班级list成功,用户Id:"); 
                return result;
            }
            catch (Exception ex)
            {
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                _logService.WriteErrorLog(typeof(ClassHomeService), ex);
                return result;
            }
        }

        /// <summary>
        /// 请求班级学生信息
        /// </summary>
        /// <returns></returns>
        public async Task<int> RequestCloudStudentInfomation()
        {
            var addResult = 0;

            try
            {
                var requestList = new List<RequestClassStudentModel>();

                var studentList = new List<Tb_Student>();

                // The request asks for the selected class only, with an empty hash. The list is
                // sent as JSON in the class_data query parameter.
                requestList.Add(new RequestClassStudentModel()
                {
                    id = ClassLoginDataCache.ClassId,
                    hash = ""
                });

                // The cache is cleared before the call, so a failure or a status other than 200
                // leaves it empty rather than holding the previous class.
                ClassLoginDataCache.StudentListCache.Clear();

                var data = JsonConvert.SerializeObject(requestList);

                var param = "class_data=" + data;

                _httpPlatform.AddRequestHeader("k12url", "public/class_student");

                _httpPlatform.AddRequestHeader("k12token", UserDataCache.SchoolToken);
                _httpPlatform.AddRequestHeader("k12code", UserDataCache.SchoolCode);
                _httpPlatform.AddRequestHeader("k12app", "bp");
                _httpPlatform.AddRequestHeader("k12av", "1");

                var response =
                    await
                        _httpPlatform.GetAsync(CloudApiAddress.BaseUrl + "?" + param);

                var stuStr = await response.Content.ReadAsStringAsync();

                var studentModel = JsonConvert.DeserializeObject<CloudStudentModels>(stuStr);


                if (studentModel.status == 200)
                {
                    foreach (var studentItem in studentModel.data.@class)
                    {
                        foreach (var item in studentItem.student)
                        {
                            // Each student is tied to the classroom chosen in UpdateSelectTime
                            // through CurrentClassRoomId.
                            var datebaseStudentInfo = Mapper.Map<Tb_Student>(item);
                            datebaseStudentInfo.FKClassRoomId = ForeignKeyIdCache.CurrentClassRoomId;

                            // Every cloud student is cached as bound, in the same shape
                            // GetStudentDataByOffline produces.
                            ClassLoginDataCache.StudentListCache.Add(new StudentDataCache()
                            {
                                Name = item.name,
                                Number = item.sequence_no,
                                DeviceSn = item.device_sn,
                                StudentId = item.id,
                                StudentUserId = item.user_id,
                                IsBind=true
                            });

                            studentList.Add(datebaseStudentInfo);
                        }
                    }

                    // An empty student list is not passed on, so stored students are kept when the
                    // cloud returns none.
                    if (studentList.Count > 0)
                    {
                        AddStudentList(studentList);
                    }
                }
            }
            catch (Exception ex)
            {
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                _logService.WriteErrorLog(typeof(ClassHomeService), ex);
            }

            return addResult;
        }

        /// <summary>
        /// Reconciles the stored students of the current classroom against the cloud list and
        /// commits once. Errors are only logged.
        /// </summary>
        private void AddStudentList(List<Tb_Student> studentList)
        {
            try
            {
                // Every stored student of the current classroom that is missing from the new list
                // is staged for deletion before the new list is added. The lookup below runs
                // against the store, where those rows still exist until Commit.
                foreach (var deleteItem in _studentNewRepository.Get(p=>p.FKClassRoomId==ForeignKeyIdCache.CurrentClassRoomId).ToList())
                {
                    if (studentList.FirstOrDefault(p => p.StudentId == deleteItem.StudentId) == null)
                    {
                        _studentNewRepository.Delete(deleteItem.Id);
                    }
                }

                // Students are matched by StudentId within the current classroom. A match has its
                // name, number, device and user id overwritten and its update time stamped. A
                // student with no match is added as a new row.
                foreach (var item in studentList)
                {
                    var list = _studentNewRepository.Get(p=>p.StudentId==item.StudentId&&p.FKClassRoomId==ForeignKeyIdCache.CurrentClassRoomId).ToList();
                    if (list.Count == 0)
                    {
                        _studentNewRepository.Add(item);
                    }
                    else
                    {
                        var updateItem = list.First();

                        updateItem.StudentName = item.StudentName;
                        updateItem.SequenceNo = item.SequenceNo;
                        updateItem.DeviceSN = item.DeviceSN;
                        updateItem.StudentUserId = item.StudentUserId;
                        updateItem.UpdateTime = DateTime.Now;

                        _studentNewRepository.Update(updateItem);
                    }
                }
                _unitOfWork.Commit();

                _logService.WriteInformationLog(typeof(ClassHomeService), "添加学生list成功,学生Id:"); 
            }
            catch (Exception ex)
            {
                while (ex.InnerException!=null)
                {
                    ex = ex.InnerException;
                }
                _logService.WriteErrorLog(typeof(ClassHomeService),ex);
            }
        }

        /// <summary>
        /// Rebuilds the student cache from the local store for the current classroom, for use
        /// without the cloud. No exception is caught here, so any store error reaches the caller.
        /// </summary>
        public void GetStudentDataByOffline()
        {

            ClassLoginDataCache.StudentListCache.Clear();

            foreach (var item in _studentNewRepository.Get(p => p.FKClassRoomId == ForeignKeyIdCache.CurrentClassRoomId))
            {
                ClassLoginDataCache.StudentListCache.Add(new StudentDataCache()
                {
                    Name = item.StudentName,
                    Number = item.SequenceNo,
                    DeviceSn = item.DeviceSN,
                    StudentId = item.StudentId,
                    StudentUserId = item.StudentUserId,
                    IsBind = true
                });
            }
        }

        #endregion

        #region 

        /// <summary>
        /// Serialized with its property names as written, for example [{"id":5,"hash":""}], to form
        /// the class_data parameter.
        /// </summary>
        public class RequestClassStudentModel
        {
            public int id { get; set; }

            public string hash { get; set; }
        }

        #endregion


   
    }
}
