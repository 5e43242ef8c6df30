/*
 * Saves one finished class exercise and the students' answers to it. A class-record row is written
 * first, then one used-question row per question with its correct rate, then one result row per
 * student answer, all tied back to the record. Only students with IsCommit == 1 take part. A
 * question's answers are matched to its questions by position. Scored questions get their rate
 * from CalculateScoreRate, and unscored ones get a plain percentage of correct answers.
 */
using System;
using System.Linq;
using K12SmartLessonIClicker.Data.Platform;
using K12SmartLessonIClicker.EntityFramework.Entities;
using K12SmartLessonIClicker.AppService.QuestionWork.Dto;
using K12SmartLessonIClicker.Strings;
using Newtonsoft.Json;

namespace K12SmartLessonIClicker.AppService
{
    public class QuestionWorkService : IQuestionWorkService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogService _logService;
        private readonly Repository<Tb_ClassRecord> _recordRepository;
        private readonly Repository<Tb_UseQuestion> _useRepository;
        private readonly Repository<Tb_QuestionResult> _resultRepository;
        private readonly Repository<Tb_LibraryPackage> _packageRepository;
        public QuestionWorkService(IUnitOfWork unitOfWork,ILogService logService)
        {
            this._unitOfWork = unitOfWork;
            this._logService = logService;
            this._packageRepository = unitOfWork.Repository<Tb_LibraryPackage>();
            this._recordRepository = unitOfWork.Repository<Tb_ClassRecord>();
            this._useRepository = unitOfWork.Repository<Tb_UseQuestion>();
            this._resultRepository = unitOfWork.Repository<Tb_QuestionResult>();
        }
        /// <summary>
        /// Returns the new class record's Id. It returns 0 both when nobody has submitted and when
        /// any exception is caught, so callers cannot tell those cases apart.
        /// </summary>
        public long SaveQuestionWorkData(QuestionWorkView data,long packageId,string packageName)
        {
            try
            {
                var record= this._recordRepository.First(p => p.FKClassRoomId == ForeignKeyIdCache.CurrentClassRoomId&&p.PakcageId==packageId);

                if (data.Students.Where(ao => ao.IsCommit == 1).Count() == 0)
                {
                    //还没有提交
                    return 0;
                }
                // If no package has this Id, package is null, reading IsScore throws, and the
                // catch below returns 0.
                var package = _packageRepository.AsQueryable().FirstOrDefault(o => o.Id == packageId);

                record = new Tb_ClassRecord()
                {
                    WorkName = data.WorkName,
                    Hash = Guid.NewGuid().ToString().Replace("-", ""),
                    PackageName = packageName,
                    TotalCorrectRate = data.CorrectRate,
                    ScoreMode = package.IsScore,
                    PakcageId = packageId,
                    AvgScore = data.AvgScore,
                    IsValid = 1,
                    FKClassRoomId = ForeignKeyIdCache.CurrentClassRoomId
                };
                // The record is committed before the loop, and its Id is then written as
                // FKClassRecordId on every question and result row.
                record = this._recordRepository.Add(record);
                _unitOfWork.Commit();
                for (int i = 0; i < data.QuestionCount; i++)
                {
                    // Questions[i] is paired with each student's Results[i], so QuestionCount must
                    // not exceed the length of Questions.
                    var question = data.Questions[i];
                    var stus = data.Students.Where(p => p.IsCommit == 1);
                    int count = stus.Count();
                 
                    // Counts submitting students whose answer at position i is correct. A student
                    // with fewer results than i + 1 counts as wrong, and the whole exercise is
                    // logged for inspection.
                    int sum = stus.Sum(p =>
                    {
                        if (i < p.Results.Count())
                        {
                            return p.Results[i].IsCorrect == 1 ? 1 : 0;
                        }
                        else
                        {
                            _logService.WriteErrorLog(GetType(), "出现答题数据不一致情况，学生名字：" + p.Name);
                            _logService.WriteErrorLog(GetType(), "题目为：" + JsonConvert.SerializeObject(data));
                            _logService.WriteErrorLog(GetType(), "结果为：" + JsonConvert.SerializeObject(p.Results));
                            return 0;
                        }
                    });
                
                    int rate = 0;

                    // Scored questions use weighted credit. Otherwise the rate is the share of
                    // correct answers, for example 7 of 12 gives 700 / 12 = 58.33, which rounds to
                    // 58.
                    if (question.Score > 0)
                    {
                        rate = CalculateScoreRate(question, stus.ToArray());
                    }
                    else if (count == 0 || sum == 0)
                    {
                        rate = 0;
                    }
                    else
                    {
                        rate = Convert.ToInt32(Math.Round((float) (sum*100)/count,0));
                    }

                    var useQuestion = new Tb_UseQuestion()
                    {
                        QuestionId = question.QuestionId,
                        QuestionAnswer = question.Answer,
                        TakeTime=data.WorkTime,
                        FKClassRecordId =record.Id,
                        CorrectRate= rate,
                    };
                    useQuestion = _useRepository.Add(useQuestion);
                    // Committing here makes useQuestion.Id available as the foreign key of this
                    // question's result rows.
                    _unitOfWork.Commit();
                    foreach (var student in stus)
                    {
                        // Students without an answer at this position get no result row, although
                        // they still counted in the rate above.
                        if (student.Results.Count()>i)
                        {
                            var result = student.Results[i];
                            var re = new Tb_QuestionResult()
                            {
                                StudentId = student.StudentId,
                                Result = result.Result,
                                Judge = result.IsCorrect,
                                FKUseQuestionId = useQuestion.Id,
                                FKClassRecordId = record.Id
                            };
                            _resultRepository.Add(re);
                        }
                      
                    }
                }
                // The result rows from the last question are only saved by this final commit.
                _unitOfWork.Commit();
                _logService.WriteInformationLog(typeof(QuestionWorkService), "student answer record save to DB  Sucess");

                return record.Id;
            }
            catch (System.Exception ex)
            {
                this._logService.WriteErrorLog(typeof(QuestionWorkService),ex);
                return 0;
            }
        }

        /// <summary>
        /// Returns the percentage of possible points the submitting students earned, from 0 to 100,
        /// or 0 when nobody submitted. Results are found by QuestionId here, not by position.
        /// Example: Score 4, MissingScore 2, three submitters graded 1, 2 and 0 give (4 + 2 + 0) ×
        /// 100 / (3 × 4) = 50. SaveQuestionWorkData calls it only when Score &gt; 0, which keeps
        /// the divisor from being zero.
        /// </summary>
        public int CalculateScoreRate(QuestionView questionView, StudentView[] stuView)
        {
            var count = stuView.Where(o => o.IsCommit == 1).ToList().Count();
            if (count == 0)
            {
                return 0;
            }
            // Full marks for a right answer, the missing-choice score for a half-right one.
            var score = stuView.Where(o => o.IsCommit == 1).Sum(o =>
            {
                var result = o.Results.FirstOrDefault(r => r.QuestionId == questionView.QuestionId);
                // A student with no result for this question earns 0, and so does any grade other
                // than 1 or 2.
                return result == null ? 0 : result.IsCorrect == 1 ? questionView.Score : result.IsCorrect == 2 ? questionView.MissingScore : 0;
            });
            return Convert.ToInt32(Math.Round(score * 100 / (count * questionView.Score), 0));
        }
    }
}
