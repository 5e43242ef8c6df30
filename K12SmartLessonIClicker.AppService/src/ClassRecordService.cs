using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using AutoMapper;
using K12SmartLessonIClicker.AppService.ClassRecord.Dto;
using K12SmartLessonIClicker.AppService.QuestionWork.Dto;
using K12SmartLessonIClicker.Common;
using K12SmartLessonIClicker.Data.Platform;
using K12SmartLessonIClicker.EntityFramework.Entities;
using K12SmartLessonIClicker.Strings;
using K12SmartLessonIClicker.Web;
using K12SmartLessonIClicker.Web.CloudModels;

namespace K12SmartLessonIClicker.AppService
{
    /// <summary>
    /// 课堂记录：local records (Tb_ClassRecord with its questions and answers), their analysis, upload,
    /// and the cloud records mirrored into Tb_CloudRecord/Tb_ClassRecordReport. A cloud record is
    /// addressed by its cloud id, a local one by its local id.
    /// </summary>
    public class ClassRecordService : IClassRecordService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogService _logService;
        private readonly IHttpPlatFormClient _httpPlatform;
        private readonly Repository<Tb_ClassRecord> _recordRepository;
        private readonly Repository<Tb_UseQuestion> _useRepository;
        private readonly Repository<Tb_QuestionResult> _resultRepository;
        private readonly Repository<Tb_QuestionResource> _questionRepository;
        private readonly Repository<Tb_Student> _studentRepository;
        private readonly Repository<Tb_ClassRoom> _classRoomRepository;
        private readonly Repository<Tb_LibraryPackage> _packageRepository;
        private readonly Repository<Tb_CloudRecord> _cloudRecordRepository;
        private readonly Repository<Tb_ClassRecordReport> _reportRepository;

        public ClassRecordService(IUnitOfWork unitOfWork, ILogService logService, IHttpPlatFormClient httpPlatFormClient)
        {
            _unitOfWork = unitOfWork;
            _logService = logService;
            _httpPlatform = httpPlatFormClient;
            _recordRepository = unitOfWork.Repository<Tb_ClassRecord>();
            _useRepository = unitOfWork.Repository<Tb_UseQuestion>();
            _resultRepository = unitOfWork.Repository<Tb_QuestionResult>();
            _questionRepository = unitOfWork.Repository<Tb_QuestionResource>();
            _studentRepository = unitOfWork.Repository<Tb_Student>();
            _classRoomRepository = unitOfWork.Repository<Tb_ClassRoom>();
            _packageRepository = unitOfWork.Repository<Tb_LibraryPackage>();
            _cloudRecordRepository = unitOfWork.Repository<Tb_CloudRecord>();
            _reportRepository = unitOfWork.Repository<Tb_ClassRecordReport>();
        }

        #region 本地记录

        /// <summary>
        /// 课堂(班级)的本地记录
        /// </summary>
        public List<ClassRecordDto> GetDBClassRecord(int classRecordId)
        {
            return ToClassRecordDtos(_recordRepository.Get(p => p.FKClassRoomId == classRecordId && p.IsValid == 1));
        }

        public List<ClassRecordDto> GetUnUploadClassRecordList(int currentClassRoomId)
        {
            return ToClassRecordDtos(_recordRepository.Get(p => p.FKClassRoomId == currentClassRoomId && p.IsValid == 1 && p.IsUpload == 0));
        }

        public RecordReportDto GetDBClassRecordInfo(int classRecordId)
        {
            var report = _reportRepository.First(p => p.Type == 0 && p.FKRecordId == classRecordId);
            return report == null ? null : Mapper.Map<RecordReportDto>(report);
        }

        /// <summary>
        /// Local records and cloud records of the class, newest first. A cloud record that is the
        /// upload of a local one (same hash) is listed once, as the local record, and not at all
        /// once that record is deleted.
        /// </summary>
        public List<RecordDto> GetAllClassRecord(int classRecordId, int pageIndex, int pageSize)
        {
            var all = _recordRepository.Get(p => p.FKClassRoomId == classRecordId).ToList();
            var locals = all.Where(p => p.IsValid == 1).ToList();
            var records = locals.Select(p => new RecordDto
            {
                RecordId = p.Id,
                Hash = p.Hash,
                TitleName = p.PackageName,
                TotalCorrectRate = p.TotalCorrectRate,
                Type = 1,
                ScoreMode = p.ScoreMode,
                AvgScore = p.AvgScore,
                ClassTime = p.CreateTime,
                QuestionCount = _useRepository.Find(u => u.FKClassRecordId == p.Id).Count(),
                ExciseId = p.PakcageId
            }).ToList();
            foreach (var item in _cloudRecordRepository.Get(p => p.FKClassRoomId == classRecordId && p.IsValid == 1))
            {
                if (all.Any(p => p.Hash == item.Hash))
                {
                    continue;
                }
                records.Add(new RecordDto
                {
                    RecordId = item.CloudId,
                    Hash = item.Hash,
                    TitleName = item.Title,
                    TotalCorrectRate = (float)item.TotalCorrectRate,
                    Type = 0,
                    ScoreMode = item.ScoreMode,
                    AvgScore = Convert.ToSingle(item.AvgScore, CultureInfo.InvariantCulture),
                    ClassTime = item.CreateTime,
                    QuestionCount = item.QuestionCount,
                    ExciseId = item.ExciseId
                });
            }
            return records.OrderByDescending(p => p.ClassTime).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
        }

        public List<UseQuestionDto> GetUseQuestionByLibraryId(long libraryId, int classId, int courseId, int gradeId)
        {
            var classRooms = _classRoomRepository.Get(p => p.ClassId == classId && p.CourseId == courseId && p.GradeId == gradeId).Select(p => p.Id).ToList();
            var recordIds = _recordRepository.Get(p => p.PakcageId == libraryId && p.IsValid == 1 && classRooms.Contains(p.FKClassRoomId)).Select(p => p.Id).ToList();
            return Mapper.Map<List<UseQuestionDto>>(_useRepository.Get(p => recordIds.Contains(p.FKClassRecordId)).ToList());
        }

        /// <summary>
        /// The answering of a local record as it was saved: its questions in order, each
        /// submitting student with one result per question, then the class's other students
        /// (not submitted).
        /// </summary>
        public QuestionWorkView GetQuestionWorkView(long classRecordId)
        {
            var record = _recordRepository.First(p => p.Id == classRecordId);
            if (record == null)
            {
                return null;
            }
            var useQuestions = _useRepository.Get(p => p.FKClassRecordId == record.Id).OrderBy(p => p.Id).ToList();
            var results = _resultRepository.Get(p => p.FKClassRecordId == record.Id).ToList();
            var students = _studentRepository.Get(p => p.FKClassRoomId == record.FKClassRoomId).ToList();
            var questions = useQuestions.Select(p =>
            {
                var question = _questionRepository.GetById(p.QuestionId);
                return new QuestionView
                {
                    QuestionId = p.QuestionId,
                    Answer = p.QuestionAnswer,
                    CorrectRate = p.CorrectRate,
                    Number = question.Number,
                    Content = question.Content,
                    Explain = question.Explain,
                    Type = question.Type,
                    Options = question.Options,
                    Score = question.Score,
                    MissingScore = question.MissingScore,
                    BigNum = (int)question.FKQusetionGroupId
                };
            }).ToArray();
            var studentViews = results.GroupBy(p => p.StudentId).Select(g =>
            {
                var student = students.FirstOrDefault(p => p.StudentId == g.Key);
                return new StudentView
                {
                    StudentId = g.Key,
                    Name = student == null ? "" : student.StudentName,
                    IsCommit = 1,
                    Results = useQuestions.Select(u =>
                    {
                        var result = g.FirstOrDefault(p => p.FKUseQuestionId == u.Id);
                        return new ResultView { QuestionId = u.QuestionId, Result = result == null ? "" : result.Result, IsCorrect = result == null ? 0 : result.Judge };
                    }).ToArray()
                };
            }).Concat(students.Where(p => results.All(r => r.StudentId != p.StudentId))
                .Select(p => new StudentView { StudentId = p.StudentId, Name = p.StudentName, IsCommit = 0, Results = new ResultView[0] })).ToArray();
            return new RecordWorkView
            {
                Record = record,
                WorkName = record.PackageName,
                WorkTime = useQuestions.Select(p => p.TakeTime).FirstOrDefault(),
                Questions = questions,
                Students = studentViews,
                CorrectRate = record.TotalCorrectRate,
                AvgScore = record.AvgScore,
                Score = record.ScoreMode == 1 ? questions.Sum(p => p.Score) : 0
            };
        }

        public long GetPackageIdByRecordName(long recordId)
        {
            var record = _recordRepository.First(p => p.Id == recordId);
            return record == null ? 0 : record.PakcageId;
        }

        public void SaveExerciseAnalyView(ExerciseAnalyView data)
        {
            try
            {
                var report = _reportRepository.First(p => p.Type == 0 && p.FKRecordId == data.RecordId);
                if (report == null)
                {
                    report = _reportRepository.Add(new Tb_ClassRecordReport { Type = 0, SourceType = 1, FKRecordId = data.RecordId });
                }
                report.RecordJson = JsonHelper.ToJson(data);
                report.UpdateTime = DateTime.Now;
                _unitOfWork.Commit();
            }
            catch (Exception ex)
            {
                _logService.WriteErrorLog(typeof(ClassRecordService), ex);
            }
        }

        public void DeleteClassRecord(long classRecordId)
        {
            DeleteClassRecords(_recordRepository.Get(p => p.Id == classRecordId));
        }

        public void DeleteClassRecordByLibraryId(int id)
        {
            DeleteClassRecords(_recordRepository.Get(p => p.PakcageId == id));
        }

        #endregion

        #region 统计分析

        /// <summary>
        /// The analysis of an answering: rates over the submitting students, scores when the
        /// exercise is scored (Score > 0), bands by rate (score rate when scored). A saved record's
        /// analysis takes the students' numbers from its class in the database and its class time.
        /// </summary>
        public ExerciseAnalyView GetQuestionAnaly(QuestionWorkView view)
        {
            var record = (view as RecordWorkView)?.Record;
            var numbers = record == null
                ? ClassLoginDataCache.StudentListCache.Select(p => new { p.StudentId, p.Number }).ToList()
                : _studentRepository.Get(p => p.FKClassRoomId == record.FKClassRoomId).Select(p => new { p.StudentId, Number = p.SequenceNo }).ToList();
            var scoreMode = view.Score > 0 ? 1 : 0;
            var commits = view.Students.Where(p => p.IsCommit == 1).ToArray();
            var questions = view.Questions.Select(q => new QuestionView
            {
                QuestionId = q.QuestionId, Number = q.Number, Content = q.Content, Explain = q.Explain, Answer = q.Answer, Type = q.Type,
                Options = q.Options, Score = q.Score, MissingScore = q.MissingScore, BigNum = q.BigNum,
                // as the record keeps it: a scored question's score rate, else the share answering right
                CorrectRate = commits.Length == 0 ? 0 : q.Score > 0 ? commits.Sum(s => Earned(s, q)) * 100.0 / (commits.Length * q.Score)
                    : commits.Count(s => Judge(s, q) == 1) * 100.0 / commits.Length
            }).ToArray();
            var students = commits.Select(s =>
            {
                var correct = questions.Count(q => Judge(s, q) == 1);
                var score = questions.Sum(q => Earned(s, q));
                return new StudentReportView
                {
                    Number = numbers.Where(p => p.StudentId == s.StudentId).Select(p => p.Number).FirstOrDefault() ?? "",
                    Name = s.Name,
                    CorrectCount = correct,
                    CorrectRate = questions.Length == 0 ? 0 : correct * 100.0 / questions.Length,
                    Score = score,
                    ScoreRate = view.Score > 0 ? score * 100 / view.Score : 0
                };
            }).ToArray();
            var rates = students.Select(p => scoreMode == 1 ? p.ScoreRate : p.CorrectRate).ToArray();
            var analy = new ExerciseAnalyView
            {
                WorkName = view.WorkName,
                WorkTime = record?.CreateTime.ToString("yyyy-MM-dd HH:mm"),
                QuestionCount = questions.Length,
                CommitCount = commits.Length,
                AnswerCount = commits.Length,
                NotCount = view.Students.Length - commits.Length,
                TotalScore = view.Score,
                PassScore = view.Score * 0.6f,
                PassCount = rates.Count(p => p >= 60),
                PassRate = commits.Length == 0 ? 0 : rates.Count(p => p >= 60) * 100f / commits.Length,
                AverageScore = commits.Length == 0 ? 0 : students.Average(p => p.Score),
                AverageCorrectRate = commits.Length == 0 ? 0 : students.Average(p => p.CorrectRate),
                TotalCorrectRate = commits.Length == 0 || questions.Length == 0 ? 0 : students.Sum(p => p.CorrectCount) * 100.0 / (commits.Length * questions.Length),
                Rate90Count = rates.Count(p => p >= 90),
                Rate80Count = rates.Count(p => p >= 80 && p < 90),
                Rate60Count = rates.Count(p => p >= 60 && p < 80),
                Rate00Count = rates.Count(p => p < 60),
                ScoreMode = scoreMode,
                CommitNames = string.Join("、", commits.Select(p => p.Name)),
                NoCommitNames = string.Join("、", view.Students.Where(p => p.IsCommit != 1).Select(p => p.Name)),
                QuestionViews = questions,
                StudentViews = commits,
                Students = students,
                Questions = questions.Select(q => new QuestionReportView
                {
                    QuestionId = (int)q.QuestionId,
                    Number = q.Number,
                    CorrectRate = q.CorrectRate,
                    QuestionGroupId = q.BigNum,
                    Score = q.Score,
                    TotalScore = commits.Sum(s => Earned(s, q)),
                    ScoreRate = commits.Length == 0 || q.Score <= 0 ? 0 : commits.Sum(s => Earned(s, q)) * 100 / (commits.Length * q.Score)
                }).ToArray()
            };
            return analy;
        }

        /// <summary>
        /// One question of an analysis with each option's choosers (choice: A, B…; judgement: √, X),
        /// then the students who gave no answer (未作答).
        /// </summary>
        public ExerciseAnalyDetailsView GetQuestionAnalyDetails(int questionId, ExerciseAnalyView view)
        {
            var question = view.QuestionViews.First(p => p.QuestionId == questionId);
            var answered = view.StudentViews.Where(p => p.Results != null).Select(p => new
            {
                p.Name,
                Result = p.Results.Where(r => r.QuestionId == questionId).Select(r => r.Result ?? "").FirstOrDefault() ?? ""
            }).ToList();
            var options = question.Type == 2 ? new[] { "1", "0" }
                : question.Type <= 1 ? Enumerable.Range(0, question.Options).Select(i => ((char)('A' + i)).ToString()).ToArray()
                : new string[0];
            var details = new ExerciseAnalyDetailsView
            {
                Questions = view.Questions,
                WorkName = view.WorkName,
                WorkTime = view.WorkTime,
                QuestionNumber = question.Number,
                QuestionId = questionId,
                AnswerDes = question.AnswerDes,
                CommitCount = view.CommitCount,
                StudentCount = view.StudentViews.Length,
                CorrectRate = question.CorrectRate,
                OptionAnaly = options.Select(o =>
                {
                    var choosers = answered.Where(p => question.Type == 2 ? p.Result == o : p.Result.Contains(o)).Select(p => p.Name).ToList();
                    return new OptionView
                    {
                        Option = question.Type == 2 ? (o == "1" ? "√" : "X") : o,
                        StudentCount = choosers.Count,
                        Rate = view.CommitCount == 0 ? 0 : choosers.Count * 100.0 / view.CommitCount,
                        StudentNames = string.Join("、", choosers),
                        IsRight = question.Type == 2 ? (question.Answer == o ? 1 : 0) : ((question.Answer ?? "").Contains(o) ? 1 : 0)
                    };
                }).ToList()
            };
            // the report's single-question sheet takes the last option as the unanswered count
            var blank = answered.Where(p => p.Result == "").Select(p => p.Name).ToList();
            details.OptionAnaly.Add(new OptionView
            {
                Option = "未作答",
                StudentCount = blank.Count,
                Rate = details.StudentCount == 0 ? 0 : blank.Count * 100.0 / details.StudentCount,
                StudentNames = string.Join("、", blank)
            });
            return details;
        }

        #endregion

        #region 云端记录

        /// <summary>
        /// Uploads a local record with its analysis and the students' answers; "" on success
        /// (the record is then marked uploaded), else the reason.
        /// </summary>
        public async Task<string> UploadClassWork(long recordId)
        {
            try
            {
                var record = _recordRepository.First(p => p.Id == recordId);
                if (record == null)
                {
                    return "课堂记录不存在";
                }
                var classRoom = _classRoomRepository.First(p => p.Id == record.FKClassRoomId);
                var package = _packageRepository.First(p => p.Id == record.PakcageId);
                var view = GetQuestionWorkView(recordId);
                var analy = GetQuestionAnaly(view);
                analy.WorkName = record.PackageName;
                // the question details over the whole class, as the records screen shows them
                analy.StudentViews = view.Students;
                var upload = new CloudUploadRecordModel
                {
                    exercise_id = package == null ? 0 : package.CloudId,
                    hash = record.Hash,
                    title = record.PackageName,
                    type = 1,
                    score_mode = record.ScoreMode,
                    question_count = view.QuestionCount,
                    total_correct_rate = record.TotalCorrectRate,
                    avg_score = record.AvgScore.ToString(CultureInfo.InvariantCulture),
                    created = record.CreateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    record_json = JsonHelper.ToJson(analy),
                    details = view.Questions.Select(q => new CloudRecordQuestionDetail
                    {
                        question_id = (int)q.QuestionId,
                        record_json_detail = JsonHelper.ToJson(GetQuestionAnalyDetails((int)q.QuestionId, analy))
                    }).ToList(),
                    students = view.Students.Select(s => new CloudExerciseStudentDetailDataModel.StudentDetail
                    {
                        student_id = s.StudentId,
                        student_name = s.Name,
                        questions = view.Questions.Select(q => new CloudExerciseStudentDetailDataQuestionModel
                        {
                            question_item_id = q.QuestionId,
                            number = q.Number,
                            question_num = q.BigNum,
                            type = q.Type,
                            // cloud judge: 1 right, 2 wrong, 3 half right
                            judge = Judge(s, q) == 1 ? 1 : Judge(s, q) == 2 ? 3 : 2,
                            score = Earned(s, q),
                            full_score = q.Score
                        }).ToList()
                    }).ToList()
                };
                var body = "class_id=" + classRoom.ClassId + "&course_id=" + classRoom.CourseId + "&data_json=" + HttpUtility.UrlEncode(JsonHelper.ToJson(upload));
                var reply = JsonHelper.JsonToEntity<CUploadExerciseTitleModel>(await K12WebRequestApi.PostRequest(_httpPlatform, CloudConfig.Upload_lesson_exercise, body,
                    UserDataCache.SchoolToken, UserDataCache.SchoolCode, 1));
                if (reply == null || reply.status != 200)
                {
                    return reply == null ? "网络请求失败" : reply.msg;
                }
                record.IsUpload = 1;
                _unitOfWork.Commit();
                _logService.WriteInformationLog(typeof(ClassRecordService), "上传课堂记录成功,记录Id:" + recordId);
                return string.Empty;
            }
            catch (Exception ex)
            {
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                _logService.WriteErrorLog(typeof(ClassRecordService), ex);
                return ex.Message;
            }
        }

        /// <summary>
        /// One page of the class's cloud records into Tb_CloudRecord (under the current classroom);
        /// the cloud's last_id to ask next (-1 after the last page), or -1 when the request failed.
        /// </summary>
        public async Task<int> GetCloudRecord(int classId, int courseId, int types, int lastId, int perPage = 10)
        {
            try
            {
                var query = $"class_id={classId}&course_id={courseId}&type={types}&last_id={lastId}&per_page={perPage}";
                var reply = await K12WebRequestApi.GetRequest<CloudRecordListModel>(_httpPlatform, CloudConfig.DownLoadRecord, query, UserDataCache.SchoolToken, UserDataCache.SchoolCode);
                if (reply == null)
                {
                    return -1;
                }
                foreach (var item in reply.data.list)
                {
                    var record = _cloudRecordRepository.First(p => p.CloudId == item.id && p.FKClassRoomId == ForeignKeyIdCache.CurrentClassRoomId);
                    if (record == null)
                    {
                        // A record deleted here stays as IsValid 0, so it is not brought back.
                        record = _cloudRecordRepository.Add(new Tb_CloudRecord { CloudId = item.id, IsValid = 1, FKClassRoomId = ForeignKeyIdCache.CurrentClassRoomId });
                    }
                    record.ExciseId = item.exercise_id;
                    record.Hash = item.hash;
                    record.Title = item.title;
                    record.Type = item.type;
                    record.CloudType = item.cloud_type;
                    record.ScoreMode = item.score_mode;
                    record.QuestionCount = item.question_count;
                    record.TotalCorrectRate = item.total_correct_rate;
                    record.AvgScore = item.avg_score;
                    record.CreateTime = Convert.ToDateTime(item.created);
                    record.UpdateTime = DateTime.Now;
                }
                _unitOfWork.Commit();
                return reply.data.last_id;
            }
            catch (Exception ex)
            {
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                _logService.WriteErrorLog(typeof(ClassRecordService), ex);
                return -1;
            }
        }

        /// <summary>
        /// Fetches the analysis of a cloud record into its Tb_ClassRecordReport.
        /// </summary>
        public async Task<bool> GetClodRecordDetails(int classId, int cloudExerciseId)
        {
            try
            {
                var record = _cloudRecordRepository.First(p => p.CloudId == cloudExerciseId);
                if (record == null)
                {
                    return false;
                }
                var reply = await K12WebRequestApi.GetRequest<CloudRecordStatisticsModel>(_httpPlatform, CloudConfig.DownLoadRecordStatistics,
                    $"class_id={classId}&id={cloudExerciseId}", UserDataCache.SchoolToken, UserDataCache.SchoolCode);
                if (reply == null)
                {
                    return false;
                }
                var report = _reportRepository.First(p => p.Type == 1 && p.FKCloudRecordId == record.Id);
                if (report == null)
                {
                    report = _reportRepository.Add(new Tb_ClassRecordReport { Type = 1, SourceType = 2, FKCloudRecordId = record.Id });
                }
                report.RecordJson = reply.data.record_json;
                report.RecordJsonDetail = JsonHelper.ToJson(reply.data.details.Select(p => new ExerciseViewCloudDetail { QuestionId = p.question_id, RecordJsonDetail = p.record_json_detail }));
                report.UpdateTime = DateTime.Now;
                _unitOfWork.Commit();
                return true;
            }
            catch (Exception ex)
            {
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                _logService.WriteErrorLog(typeof(ClassRecordService), ex);
                return false;
            }
        }

        public RecordReportDto GetCloudClassRecordInfo(int classRecordId)
        {
            var record = _cloudRecordRepository.First(p => p.CloudId == classRecordId);
            var report = record == null ? null : _reportRepository.First(p => p.Type == 1 && p.FKCloudRecordId == record.Id);
            return report == null ? null : Mapper.Map<RecordReportDto>(report);
        }

        /// <summary>
        /// The students' answers of a cloud record; an empty list when the request fails.
        /// </summary>
        public async Task<CloudExerciseStudentDetailDataModel> GetExerciseStudentDetail(int exerciseId)
        {
            var reply = await K12WebRequestApi.GetRequest<CloudExerciseStudentDetailModel>(_httpPlatform, CloudConfig.LessonRecordExerciseStudentDetail,
                $"id={exerciseId}", UserDataCache.SchoolToken, UserDataCache.SchoolCode);
            return reply == null ? new CloudExerciseStudentDetailDataModel() : reply.data;
        }

        /// <summary>
        /// Hides a cloud record from this program's list (the platform keeps it).
        /// </summary>
        public void DeleteCloudRecord(long classRecordId)
        {
            foreach (var item in _cloudRecordRepository.Get(p => p.CloudId == classRecordId))
            {
                item.IsValid = 0;
            }
            _unitOfWork.Commit();
        }

        #endregion

        #region Private Members

        /// <summary>
        /// A saved record's answering, with the record it was read from.
        /// </summary>
        private class RecordWorkView : QuestionWorkView
        {
            public Tb_ClassRecord Record { get; set; }
        }

        private List<ClassRecordDto> ToClassRecordDtos(IEnumerable<Tb_ClassRecord> records)
        {
            return records.Select(p => new ClassRecordDto
            {
                ClassRecordId = p.Id,
                TitleName = p.PackageName,
                TotalCorrectRate = p.TotalCorrectRate,
                AvgScore = p.AvgScore,
                ClassTime = p.CreateTime,
                QuestionCount = _useRepository.Find(u => u.FKClassRecordId == p.Id).Count(),
                IsUpload = p.IsUpload
            }).ToList();
        }

        private void DeleteClassRecords(IEnumerable<Tb_ClassRecord> records)
        {
            foreach (var item in records)
            {
                item.IsValid = 0;
                item.UpdateTime = DateTime.Now;
            }
            _unitOfWork.Commit();
        }

        /// <summary>
        /// The student's judge of the question: 1 right, 2 half right, 0 wrong or not answered.
        /// </summary>
        private static int Judge(StudentView student, QuestionView question)
        {
            var result = student.Results == null ? null : student.Results.FirstOrDefault(p => p.QuestionId == question.QuestionId);
            return result == null ? 0 : result.IsCorrect;
        }

        private static float Earned(StudentView student, QuestionView question)
        {
            var judge = Judge(student, question);
            return judge == 1 ? question.Score : judge == 2 ? question.MissingScore : 0;
        }

        #endregion
    }
}
