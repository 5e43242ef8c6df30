/*
 * Stores classroom exercise packages with their question groups and questions in the local
 * database, reads them back as nested DTOs, merges a downloaded copy over the local rows, and
 * uploads packages to a cloud question service. All repositories come from the one unit of work
 * passed in, and changes are saved with its Commit, often several times per method so that
 * generated Ids can be used as foreign keys in the next step. Saving goes package, then groups
 * carrying the package Id, then questions linked to their group by group Number. Uploading first
 * asks question/add for a cloud id, then sends the JSON built by CombineDatas to question/save and
 * the open flag to question/set. Packages left with CloudId 0 are picked up again by
 * PostHistoryUnPostExercise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Security.Cryptography;
using AutoMapper;
using K12SmartLessonIClicker.AppService.LessonResources.Dto;
using K12SmartLessonIClicker.AppService.QuestionWork.Dto;
using K12SmartLessonIClicker.Common;
using K12SmartLessonIClicker.Common.Base.Common;
using K12SmartLessonIClicker.Data.Platform;
using K12SmartLessonIClicker.EntityFramework.Entities;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Strings;
using K12SmartLessonIClicker.Web;
using K12SmartLessonIClicker.Web.CloudModels;
using Newtonsoft.Json;

namespace K12SmartLessonIClicker.AppService
{
    public class QuestionService : IQuestionService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogService _logService;
        private readonly IHttpPlatFormClient _httpPlatform;
        private readonly Repository<Tb_CloudRecord> _cloudRecordRepository;
        /// <summary>
        /// Holds Tb_LibraryPackage rows, the exercise packages that group and question rows point
        /// to through FKPackageId.
        /// </summary>
        private readonly Repository<Tb_LibraryPackage> _workRepository;
        private readonly Repository<Tb_QusetionGroup> _groupRepository;
        private readonly Repository<Tb_QuestionResource> _questionRepository;
        private readonly Repository<Tb_ClassRecordReport> _classRecordReportRepository;

        public QuestionService(IUnitOfWork unitOfWork, ILogService logService, IHttpPlatFormClient httpPlatFormClient)
        {
            _unitOfWork = unitOfWork;
            _logService = logService;
            _httpPlatform = httpPlatFormClient;
            _cloudRecordRepository = _unitOfWork.Repository<Tb_CloudRecord> ();
            _workRepository = unitOfWork.Repository<Tb_LibraryPackage>();
            _groupRepository = unitOfWork.Repository<Tb_QusetionGroup>();
            _questionRepository = unitOfWork.Repository<Tb_QuestionResource>();
            _classRecordReportRepository = _unitOfWork.Repository<Tb_ClassRecordReport>();
        }

        /// <summary>
        /// 保存课堂练习
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public async Task<long> AddClassExercise(LibraryPackageDto model)
        {
            // School, grade and course come from the login caches, not from the model, and
            // IsOffline records whether the network was up at the moment of saving.
            var exercisePackage = Mapper.Map<Tb_LibraryPackage>(model);
            exercisePackage.FKSchoolId = ForeignKeyIdCache.CurrentSchoolId;
            exercisePackage.GradeId = ClassLoginDataCache.GradeId;
            exercisePackage.CourseId = ClassLoginDataCache.CourseId;
            exercisePackage.RealCreateTimes = DateTime.Now;
            exercisePackage.IsScore = model.IsScore;
            if (GetConnectedStateApiHelper.IsInternetConnected())
            {
                exercisePackage.IsOffline = 0;
            }
            else
            {
                exercisePackage.IsOffline = 1;
            }
            // A package that is not scored always stores a Score of 0, whatever the model sent.
            if (exercisePackage.IsScore == 0)
            {
                exercisePackage.Score = 0;
            }
            exercisePackage.IsNew = 1;
            exercisePackage.Power = 1;
            exercisePackage.IsValid = 1;
            _workRepository.Add(exercisePackage);
            // This commit comes before the groups are mapped because each group takes
            // exercisePackage.Id as its FKPackageId.
            _unitOfWork.Commit();

            var qusetionGroup = Mapper.Map<List<Tb_QusetionGroup>>(model.QuestionGroupList);
            qusetionGroup.ForEach(p =>
            {
                p.FKPackageId = exercisePackage.Id;
                p.IsValid = 1;
            });
            // The list is replaced with what Add returns, so the commit below fills in the group
            // Ids that each question then reads.
            qusetionGroup = _groupRepository.Add(qusetionGroup.ToArray()).ToList();
            _unitOfWork.Commit();

            foreach (var item in model.QuestionGroupList)
            {
                var qusetonEntity = Mapper.Map<List<Tb_QuestionResource>>(item.QuestionList);
                qusetonEntity.ForEach(p =>
                {
                    // The UUId is the MD5 of Number, Options and Answer joined as text; for Number
                    // 3, Options 4 and Answer "AB" the hashed string is "34AB".
                    p.UUId = Md5Hash(p.Number.ToString() + p.Options.ToString() + p.Answer);
                    // A question is tied to the saved group whose Number equals its DTO group's
                    // Number; First throws if none matches, and if two groups share a Number the
                    // first one wins.
                    p.FKQusetionGroupId = qusetionGroup.First(s => s.Number == item.Number).Id;
                    p.FKPackageId = exercisePackage.Id;
                    p.Content = ",";
                    p.IsValid = 1;
                    Console.WriteLine("Before UUID:" + p.Number.ToString() + p.Options.ToString() + p.Answer);
                    Console.WriteLine("UUID:"+p.UUId);
                });
                // The same UUId is written back onto the DTO questions, because CombineDatas reads
                // que.UUId from this model when it is uploaded below.
                item.QuestionList.ForEach(p =>
                {
                    p.UUId = Md5Hash(p.Number.ToString() + p.Options.ToString() + p.Answer);
                });
                _questionRepository.Add(qusetonEntity.ToArray());
            }
            // One commit saves the questions of all groups together.
            _unitOfWork.Commit();
            // Upload is tried only after the local save is complete; a failure is logged, CloudId
            // is set only when the call returns, and the local Id is returned either way.
            if (GetConnectedStateApiHelper.IsInternetConnected())
            {
                try
                {
                    var cloudId = await CloudPostNewExercise(model); // 云服务器数据库ID
                    exercisePackage.CloudId = cloudId;
                    _unitOfWork.Commit();  
                }
                catch (Exception ex)
                {
                    while (ex.InnerException != null) ex = ex.InnerException;
                    _logService.WriteErrorLog(typeof(QuestionService), ex);
                }
            }
            return exercisePackage.Id;
        }

        /// <summary>
        /// This is async void, so callers cannot await it and any exception raised after the first
        /// await is not returned to the caller. Each package is committed as soon as its upload
        /// returns, and an upload that throws is logged so the remaining packages still run.
        /// </summary>
        public async void PostHistoryUnPostExercise() //离线时后台上传未上传试卷到云服务器
        {
            // Every valid package whose CloudId is 0 is uploaded, whether it was saved offline or its
            // upload failed. CloudPostNewExercise returns 0 when offline or when the title request
            // fails, and throws when the content is refused, so such packages stay pending.
            var cloudExerciseArray = _workRepository.Get(p=>p.CloudId == 0 && p.IsValid == 1).ToList();
            if (cloudExerciseArray.Count() > 0)
            {
                foreach (var p in cloudExerciseArray )
                {
                    try
                    {
                        // The DTO is rebuilt from the stored rows, so the uploaded questions carry
                        // the UUIds saved with them.
                        var dto = GetExerciseInCludeQuestion(p.Id);
                        var cloudId = await CloudPostNewExercise(dto); 
                        p.CloudId = cloudId;
                        _unitOfWork.Commit();
                    }
                    catch (Exception ex)
                    {
                        while (ex.InnerException != null) ex = ex.InnerException;
                        _logService.WriteErrorLog(typeof(QuestionService), ex);
                    }
                }
            }

        }
    
        public async Task<int> CloudPostNewExercise(LibraryPackageDto model)
        {
            int cloudId = 0;
            // Offline, no request is made and 0 is returned, which leaves the package pending.
            if (GetConnectedStateApiHelper.IsInternetConnected())
            {
                // The title request comes first because it creates the cloud record whose id
                // question/save and question/set need.
                cloudId = await CreateCloudTitle(model.Title);
                if (cloudId == 0)
                {
                    return 0;
                }
                // The content upload is awaited, so a failure there reaches the caller instead of
                // a cloud id being returned.
                await CloudPostAddCentent(model, cloudId);
            }
            return cloudId;
        }
        /// <summary>
        /// 上传本地数据到云服务器
        /// </summary>
        /// <param name="model"></param>
        /// <param name="cloudId"></param>
        /// <returns></returns>
        private async Task CloudPostAddCentent(LibraryPackageDto model, int cloudId)
        {
            // The JSON describes all groups and questions of the model, with answers and scores
            // but empty bodies.
            var postJson = CombineDatas(model);
            // postJson is URL encoded before it is put into the form body, so characters such as
            // '&' or '=' in titles or answers stay part of the value.
            var requestContent = string.Format("id={0}&data_json={1}&is_score={2}", cloudId, System.Net.WebUtility.UrlEncode(postJson), model.IsScore);
            // Requests are authorised with the school token and school code held in UserDataCache.
            var strReturn = await K12WebRequestApi.PostRequest(_httpPlatform, "question/save", requestContent,
                UserDataCache.SchoolToken, UserDataCache.SchoolCode, 1);
            // A refused or missing reply throws, so the caller keeps the package's CloudId 0 and
            // PostHistoryUnPostExercise sends it again.
            if (JsonHelper.JsonToEntity<CUploadExerciseTitleModel>(strReturn)?.status != 200)
                throw new Exception("question/save: " + strReturn);
            // The is_open flag is sent in a second request after question/save, and is checked the
            // same way.
            var strsetReturn = await K12WebRequestApi.PostRequest(_httpPlatform, "question/set", string.Format("id={0}&is_open={1}", cloudId, model.IsOpen),
                UserDataCache.SchoolToken, UserDataCache.SchoolCode, 1);
            if (JsonHelper.JsonToEntity<CUploadExerciseTitleModel>(strsetReturn)?.status != 200)
                throw new Exception("question/set: " + strsetReturn);
        }
        /// <summary>
        /// Builds the upload body: one section per question group and one question entry per
        /// question, serialised as a single JSON string.
        /// </summary>
        private string CombineDatas(LibraryPackageDto model)
        {
            
            var cloudUploadModel = new CloudAddExerciseModel
            {
                name = model.Title,
                score = model.Score.ToString(),
                contexts = new object[] { },
                categories = new object[] { },
                questionOrderMode = 2,
                course = ClassLoginDataCache.CourseId.ToString(),
                sections = new List<Section>()
            };

            int totalques = 0;
            foreach (var group in model.QuestionGroupList)
            {
                var sec = new Section();
                // A QType outside these four cases leaves the section category at its default.
                switch (group.QType)
                {
                    case QuestionType.Select:
                        sec.category = "select";
                        break;
                    case QuestionType.Judge:
                        sec.category = "judge";
                        break;
                    case QuestionType.Fill:
                        sec.category = "solution";
                        break;
                    case QuestionType.Actity:
                        sec.category = "mix";
                        break;
                }

                sec.multiSelect = false;
                sec.order = group.Order;
                sec.body = group.Title;
                // The section score is the group's per-question Score times its question count, so
                // a Score of 2 with 5 questions sends 10.
                sec.score = (group.Score*group.QuestionList.Count()).ToString();
                // Each group must hold at least one question, since FirstOrDefault on an empty
                // list yields null; GetExerciseInCludeQuestion drops empty groups, so retried
                // packages meet this.
                sec.beginQuestionOrder = group.QuestionList.FirstOrDefault().Number;
                sec.additional = false;
                sec.optional = false;
                sec.optionalScore = "";
                sec.optionalChooseNum = 0;
                sec.questions = new List<Question>();


                // The running total across all sections becomes questionCount once the loop ends.
                totalques += group.QuestionList.Count();
               
                foreach (var que in group.QuestionList)
                {
                    var question = new Question
                    {
                        uuid = que.UUId
                    };

                    // Types 0 and 1 are both sent as select; UpdateExerciseQuestionAnswer and
                    // AsyncQuestions set 0 for one-letter answers and 1 for longer ones, e.g. "B"
                    // is 0 and "AC" is 1.
                    switch (que.Type)
                    {
                        case 0:
                        case 1:
                            question.category = "select";
                            break;
                        case 2:
                            question.category = "judge";
                            break;
                        case 3:
                            question.category = "solution";
                            break;
                        case 4:
                            question.category = "composition";
                            break;
                    }
                    question.order = que.Number.ToString();
                    question.body = "";
                    question.analysis = "";
                    question.bodyUrl = "";
                    question.analysisUrl = "";
                    question.score = que.Score.ToString();
                    question.contextId = 0;
                    question.optionNum = que.Options;
                    //create true/false
                    if(que.Answer == "1") question.correct = "true";
                    else if(que.Answer == "0") question.correct = "false";
                    else question.correct = que.Answer;
                    
                    question.missingScore = que.MissingScore.ToString();
                    question.itemNum = 0;
                    question.itemMark = new object[]{ };
                    question.wordsNum = 0;
                    question.course = ClassLoginDataCache.CourseId.ToString();
                    question.complexity = 0;
                    question.knowledgePoint = new object[] { };
                    question.courseStandard = new Coursestandard();

                    sec.questions.Add(question);
                }
                cloudUploadModel.sections.Add(sec);
            }
            cloudUploadModel.questionCount = totalques;
            return JsonHelper.ToJson(cloudUploadModel);
        }

        /// <summary>
        /// Asks question/add to create a cloud record for the title and returns its id, or 0 when
        /// the reply status is not 200.
        /// </summary>
        private async Task<int> CreateCloudTitle(string title)
        {
            // The grade is sent with a "_1" suffix, so grade 7 becomes "7_1".
            var gradeid = ClassLoginDataCache.GradeId.ToString() + "_1";
            var courseid = ClassLoginDataCache.CourseId;
            //高三对应高科目 特殊处理 20=>10
            if(courseid>20 && courseid <= 29)
            {
                courseid = courseid - 20;
            }
            var requestContent = string.Format("grade_ids={0}&course_id={1}&title={2}", gradeid,courseid ,System.Net.WebUtility.UrlEncode(title));
            var strReturn = await K12WebRequestApi.PostRequest(_httpPlatform, "question/add", requestContent,
              UserDataCache.SchoolToken, UserDataCache.SchoolCode, 1);
            // A reply that parses to null makes the status check throw instead of returning 0, and
            // CloudPostNewExercise passes that on to its caller.
            var model = JsonHelper.JsonToEntity<CUploadExerciseTitleModel>(strReturn);
            if (model.status == 200)
                return model.data.id;
            return 0;
        }

        public void UpdateExerciseQuestionAnswer(List<QuestionResourceDto> questions, long exerciseId,int isOpen = 0)
        {
            // Set when the open flag or any answer changes; edits to options, content or
            // explanation alone do not trigger an upload.
            var IsNeedUpladContent = false;
            
            var ba = _workRepository.First(p => p.Id == exerciseId);
            if(ba.IsOpen !=isOpen)
            {
                ba.IsOpen = isOpen;
                _workRepository.Update(ba);
                IsNeedUpladContent = true;
            }
            foreach (var q in questions)
            {
                var nQuestion = _questionRepository.GetById(q.Id);
                if (nQuestion.Answer != q.Answer) { IsNeedUpladContent = true; }
                nQuestion.UUId = Md5Hash((nQuestion.Number + nQuestion.Options).ToString() + nQuestion.Answer);
                nQuestion.Answer = q.Answer;
                nQuestion.Options = q.Options;
                nQuestion.Content = q.Content;
                nQuestion.Explain = q.Explain;
                // Only select questions are retyped: a one-character answer makes type 0, a longer
                // one type 1, and an empty answer keeps the current type.
                if (nQuestion.Type == 0 || nQuestion.Type == 1)
                {
                    if (q.Answer.Length == 1)
                    {
                        nQuestion.Type = 0;
                    }
                    else if (q.Answer.Length > 1)
                    {
                        nQuestion.Type = 1;
                    }
                }
                _questionRepository.Update(nQuestion);
            }
            // All question edits and the open flag are saved in one commit before any upload
            // starts.
            _unitOfWork.Commit();
            #region 修改题目答案，则上传题目
            if (IsNeedUpladContent)
            {
                var dto = GetExerciseInCludeQuestion(exerciseId);
                // The returned Task is not awaited, so this method returns before the requests
                // finish and errors thrown by them do not reach its caller; the stored CloudId is
                // used as the target.
                CloudPostAddCentent(dto, dto.CloudId);
            }
            #endregion

        }
        /// <summary>
        /// Loads a package with its valid groups and valid questions, both ordered by Number; ids,
        /// when given, keeps only questions whose Id is listed, and groups left empty are dropped,
        /// so ids {5, 9} over a group holding 5 and 6 keeps only 5.
        /// </summary>
        public LibraryPackageDto GetExerciseInCludeQuestion(long id,long[] ids = null)
        {
            
            var exercise = _workRepository.GetById(id);
            LibraryPackageDto enxercise = Mapper.Map<LibraryPackageDto>(exercise);
            // The package's own IsValid flag is not checked here, only the groups' and questions'.
            var qGroup = _groupRepository.Get(p => p.FKPackageId == exercise.Id && p.IsValid == 1).OrderBy(o => o.Number).ToList();

            enxercise.QuestionGroupList = new List<QuestionGroupDto>();

            foreach (var item in Mapper.Map<List<QuestionGroupDto>>(qGroup))
            {
                var questionArray = _questionRepository.Find(p => p.FKQusetionGroupId == item.Id && p.IsValid == 1).OrderBy(o => o.Number).ToList();
                if (ids != null)
                {
                    questionArray = questionArray.Where(p => (ids.Contains(p.Id))).ToList();
                }
                item.QuestionList = Mapper.Map<List<QuestionResourceDto>>(questionArray.ToList());
                if (item.QuestionList.Count > 0)
                {
                    enxercise.QuestionGroupList.Add(item);
                }
            }
            return enxercise;
        }

        /// <summary>
        /// Stores the model's groups and questions under the package at localPath, creating that
        /// package first if none exists, and returns the saved rows as a DTO.
        /// </summary>
        public LibraryPackageDto AddQuestions(LibraryPackageDto model, string localPath)
        {
            var package = _workRepository.First(p => p.LocationPath == localPath);
            var exercisePackage = Mapper.Map<Tb_LibraryPackage>(model);
            // A new package gets the current school and is committed at once so its Id can key the
            // groups; an existing one only takes the model's IsScore and Score and keeps its own
            // Id.
            if (package == null)
            {
                exercisePackage.FKSchoolId = ForeignKeyIdCache.CurrentSchoolId;
                _workRepository.Add(exercisePackage);
                _unitOfWork.Commit();
            }
            else
            {
                exercisePackage.Id = package.Id;
                package.IsScore = model.IsScore;
                package.Score = model.Score;
            }

            // Groups and questions are always inserted as new rows; rows from earlier calls for
            // the same path are left as they are.
            var qusetionGroup = Mapper.Map<List<Tb_QusetionGroup>>(model.QuestionGroupList);
            qusetionGroup.ForEach(p =>
            {
                p.FKPackageId = exercisePackage.Id;
                p.IsValid = 1;
            });
            qusetionGroup = _groupRepository.Add(qusetionGroup.ToArray()).ToList();
            _unitOfWork.Commit();

            var questonResource = new List<IEnumerable<Tb_QuestionResource>>();
            foreach (var item in model.QuestionGroupList)
            {
                var qusetonEntity = Mapper.Map<List<Tb_QuestionResource>>(item.QuestionList);
                qusetonEntity.ForEach(p =>
                {
                    p.FKQusetionGroupId = qusetionGroup.First(s => s.Number == item.Number).Id;
                    p.FKPackageId = exercisePackage.Id;
                    p.IsValid = 1;
                    //Fix Empty question content
                    p.Content = ",";
                });
                // The added questions are kept per group in model order, so index i below pairs
                // them with saved group i.
                var quesixt = _questionRepository.Add(qusetonEntity.ToArray());

                questonResource.Add(quesixt);
            }

            _unitOfWork.Commit();

            // The returned DTO is mapped from the model-based entity, so apart from Id it shows
            // the model's package fields, not those of an existing stored package.
            var re = Mapper.Map<LibraryPackageDto>(exercisePackage);
            re.QuestionGroupList = Mapper.Map<List<QuestionGroupDto>>(qusetionGroup);
            for (var i = 0; i < re.QuestionGroupList.Count; i++)
            {
                var questionEntity = re.QuestionGroupList[i];
                questionEntity.QuestionList = new List<QuestionResourceDto>();
                questionEntity.QuestionList.AddRange(Mapper.Map<List<QuestionResourceDto>>(questonResource[i]));
            }
            return re;
        }

        /// <summary>
        /// Returns null when no package has this LocationPath or it has no valid groups; the
        /// package's IsValid flag is not checked.
        /// </summary>
        public LibraryPackageDto GetQuestions(string localPath)
        {
            var libraryPackage = _workRepository.First(p => p.LocationPath == localPath);
            if (libraryPackage == null)
            {
                return null;
            }
            var groups = _groupRepository.Get(p => p.FKPackageId == libraryPackage.Id && p.IsValid == 1).OrderBy(o => o.Number).ToList();

            if (groups.Count <= 0) return null;
            var dto = Mapper.Map<LibraryPackageDto>(libraryPackage);
            foreach (var group in Mapper.Map<List<QuestionGroupDto>>(groups))
            {
                var queryable = _questionRepository.Get(t => t.FKQusetionGroupId == group.Id && t.IsValid == 1).OrderBy(o => o.Number);
                group.QuestionList.AddRange(Mapper.Map<List<QuestionResourceDto>>(queryable));
                dto.QuestionGroupList.Add(group);
            }
            return dto;
        }

        /// <summary>
        /// Same as the path lookup, but the package must also be valid, so a package marked invalid
        /// returns null.
        /// </summary>
        public LibraryPackageDto GetQuestions(long id)
        {
            var libraryPackage = _workRepository.First(p => p.Id == id && p.IsValid == 1);
            if (libraryPackage == null)
            {
                return null;
            }
            var groups = _groupRepository.Get(p => p.FKPackageId == libraryPackage.Id && p.IsValid == 1).OrderBy(o => o.Number).ToList();

            if (groups.Count <= 0) return null;
            var dto = Mapper.Map<LibraryPackageDto>(libraryPackage);
            foreach (var group in Mapper.Map<List<QuestionGroupDto>>(groups))
            {
                var queryable = _questionRepository.Get(t => t.FKQusetionGroupId == group.Id && t.IsValid == 1).OrderBy(o => o.Number);
                group.QuestionList.AddRange(Mapper.Map<List<QuestionResourceDto>>(queryable));
                dto.QuestionGroupList.Add(group);
            }
            return dto;
        }

        /// <summary>
        /// Like the id lookup, but each question's Answer is replaced by the QuestionView with the
        /// same Number whose BigNum equals the group's local database Id, not its Number.
        /// </summary>
        public LibraryPackageDto GetQuestions(long id,QuestionView[] questionView)
        {
            var libraryPackage = _workRepository.First(p => p.Id == id);
            if (libraryPackage == null)
            {
                return null;
            }
            var groups = _groupRepository.Get(p => p.FKPackageId == libraryPackage.Id && p.IsValid == 1).OrderBy(o => o.Number).ToList();

            if (groups.Count <= 0) return null;
            var dto = Mapper.Map<LibraryPackageDto>(libraryPackage);
            foreach (var group in Mapper.Map<List<QuestionGroupDto>>(groups))
            {
                var queryable = _questionRepository.Get(t => t.FKQusetionGroupId == group.Id && t.IsValid == 1).OrderBy(o => o.Number).ToList();
                foreach (var que in queryable)
                {
                    // Every valid question needs such a view; if none matches, FirstOrDefault
                    // yields null and reading Answer throws.
                    que.Answer = questionView.FirstOrDefault(o => o.Number == que.Number && o.BigNum == que.FKQusetionGroupId).Answer;
                }
               
               group.QuestionList.AddRange(Mapper.Map<List<QuestionResourceDto>>(queryable));
               dto.QuestionGroupList.Add(group);
            }
            return dto;
        }

        /// <summary>
        /// Merges a downloaded package into the local one with the same Id: groups are matched by
        /// Number and QType, questions by Number and Type, unmatched incoming rows are added,
        /// matched ones updated, and local rows missing from the model are marked invalid.
        /// </summary>
        public LibraryPackageDto AsyncQuestions(LibraryPackageDto model, string localPath)
        {
            var localPackage = _workRepository.AsQueryable().FirstOrDefault(o=>o.Id == model.Id);
            var exercisePackage = Mapper.Map<Tb_LibraryPackage>(model);
            exercisePackage.Id = localPackage.Id;

            var qusetionGroup = Mapper.Map<List<Tb_QusetionGroup>>(model.QuestionGroupList);
            foreach (var cloudgroup in qusetionGroup)
            {
                // A changed QType counts as a new group: local group 2 of type Judge against
                // incoming group 2 of type Select adds a new group here, and the loop below
                // invalidates the Judge one.
                var dbgroup = _groupRepository.AsQueryable().FirstOrDefault(o => o.FKPackageId == exercisePackage.Id && o.Number == cloudgroup.Number && o.IsValid == 1 && o.QType == cloudgroup.QType);
                if(dbgroup == null)
                {
                    cloudgroup.FKPackageId = exercisePackage.Id;
                    cloudgroup.IsValid = 1;
                    dbgroup = _groupRepository.Add(cloudgroup);
                }
                else
                {
                    dbgroup.Title = cloudgroup.Title;
                    dbgroup.UpdateTime = DateTime.Now;
                }
            }
            // This commit comes before the next query so that groups added above are seen by it
            // and are not marked invalid.
            _unitOfWork.Commit();

            //将本地group里面多余的group设置为无效
            foreach(var dbGruop in _groupRepository.AsQueryable().Where(o=>o.FKPackageId == exercisePackage.Id && o.IsValid == 1).OrderBy(o=>o.Number))
            {
                if(qusetionGroup.FirstOrDefault(o=>o.Number == dbGruop.Number && o.QType == dbGruop.QType) == null)
                {                    
                    dbGruop.IsValid = 0;
                    dbGruop.UpdateTime = DateTime.Now;
                }
            }
            _unitOfWork.Commit();


            foreach (var cloudGroup in model.QuestionGroupList)
            {
                // Here the group is found by Number alone, which after the two loops above is the
                // one valid group left for that Number.
                var dbgroup = _groupRepository.AsQueryable().FirstOrDefault(o => o.FKPackageId == exercisePackage.Id && o.Number == cloudGroup.Number && o.IsValid == 1);
                var cloudQuestions = Mapper.Map<List<Tb_QuestionResource>>(cloudGroup.QuestionList);
                foreach (var cloudQuestion in cloudQuestions)
                {
                    var dbQuestion = _questionRepository.AsQueryable().FirstOrDefault(o => o.Number == cloudQuestion.Number && o.FKQusetionGroupId == dbgroup.Id && o.IsValid == 1 && o.Type == cloudQuestion.Type);
                    if (dbQuestion == null)
                    {
                        cloudQuestion.FKQusetionGroupId = _groupRepository.AsQueryable().FirstOrDefault(o => o.FKPackageId == exercisePackage.Id && o.Number == cloudGroup.Number && o.IsValid == 1).Id;
                        cloudQuestion.FKPackageId = exercisePackage.Id;
                        cloudQuestion.Content = ",";
                        cloudQuestion.IsValid = 1;
                        _questionRepository.Add(cloudQuestion);
                    }
                    else
                    {
                        // Matched questions take the incoming UUId, answer and options; their
                        // content and explanation are kept.
                        dbQuestion.UUId = cloudQuestion.UUId;
                        dbQuestion.Number = cloudQuestion.Number;
                        dbQuestion.Answer = cloudQuestion.Answer;
                        dbQuestion.Options = cloudQuestion.Options;
                        dbQuestion.UpdateTime = DateTime.Now;
                        //重置题型类型，修正 1类=》4类的bug
                        if (dbQuestion.Type == 0 || dbQuestion.Type == 1)
                        {
                            if (cloudQuestion.Answer.Length == 1)
                            {
                                dbQuestion.Type = 0;
                            }
                            else if (cloudQuestion.Answer.Length > 1)
                            {
                                dbQuestion.Type = 1;
                            }
                        }
                        _questionRepository.Update(dbQuestion);
                    }
                }

                var dbQuestions = _questionRepository.AsQueryable().Where(o => o.FKQusetionGroupId == dbgroup.Id && o.IsValid == 1).OrderBy(o => o.Number).ToList();

                foreach (var dbQuestion in dbQuestions)
                {
                    if (cloudQuestions.FirstOrDefault(o => o.Number == dbQuestion.Number && dbQuestion.FKQusetionGroupId == dbgroup.Id && o.Type == dbQuestion.Type) == null)
                    {
                        // Rows are only marked invalid, never deleted, so every read filters on
                        // IsValid == 1.
                        dbQuestion.IsValid = 0;
                        dbQuestion.UpdateTime = DateTime.Now;
                    }
                }
            }

            _unitOfWork.Commit();

            // Clearing CloudModify marks the local copy as matching the cloud one; the result is
            // re-read through GetQuestions, which returns null for a package marked invalid.
            localPackage.CloudModify = 0;

            _unitOfWork.Commit();
            return GetQuestions(localPackage.Id);
        }

        /// <summary>
        /// Returns the package mapped to ExerciserResourceDto, or null when no row has this Id.
        /// </summary>
        public ExerciserResourceDto GetLibraryPackageByID(long id)
        {
            ExerciserResourceDto dto = null;
            var package = _workRepository.AsQueryable().FirstOrDefault(o=>o.Id == id);
            if(package != null)
            {
                dto = Mapper.Map<ExerciserResourceDto>(package);
            }
            return dto;
        }
        /// <summary>
        /// Returns the first package with this CloudId, or null; a lookup with 0 matches any
        /// package not yet uploaded.
        /// </summary>
        public ExerciserResourceDto GetLibraryPackageByCloudID(long cloudID)
        {
            ExerciserResourceDto dto = null;
            var package = _workRepository.AsQueryable().FirstOrDefault(o => o.CloudId == cloudID);
            if (package != null)
            {
                dto = Mapper.Map<ExerciserResourceDto>(package);
            }
            return dto;
        }
        /// <summary>
        /// Rebuilds a single-group question list from a stored class report: the record whose
        /// CloudId equals ReportId, then its report, then the report's JSON list, each entry
        /// holding a nested JSON detail.
        /// </summary>
        public LibraryPackageDto GetCloudQuestions(long ReportId)
        {
            // A missing record or report is not checked for, so either being absent throws when
            // its fields are read.
            var record = _cloudRecordRepository.AsQueryable().FirstOrDefault(o=>o.CloudId == ReportId);

            var report = _classRecordReportRepository.AsQueryable().FirstOrDefault(o => o.FKCloudRecordId == record.Id);

            LibraryPackageDto uploadDto = new LibraryPackageDto();
            uploadDto.QuestionGroupList = new List<QuestionGroupDto>();

            QuestionGroupDto groupDto = new QuestionGroupDto();
            groupDto.QuestionList = new List<QuestionResourceDto>();

            var cloudQuestions = JsonConvert.DeserializeObject<List<ExerciseViewCloudDetail>>(report.RecordJsonDetail);
            foreach (var que in cloudQuestions)
            {
                // Each entry's RecordJsonDetail is a JSON string of its own, parsed a second time;
                // only the question number and answer are copied.
                var resultDetail = JsonConvert.DeserializeObject<ExerciseAnalyDetailsView>(que.RecordJsonDetail);
                QuestionResourceDto que_new = new QuestionResourceDto();
                que_new.Number = resultDetail.QuestionNumber;
                que_new.Answer = resultDetail.AnswerDes;
                groupDto.QuestionList.Add(que_new);
            }
            uploadDto.Title = record.Title;
            uploadDto.QuestionGroupList.Add(groupDto);
            return uploadDto;
        }

        /// <summary>
        /// Returns the MD5 of the UTF-8 bytes as uppercase hex and is used for question UUIds.
        /// </summary>
        public string Md5Hash(string password)
        {
            var input = password;
            var output = "";
            var md5 = System.Security.Cryptography.MD5.Create();
            var data = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input));
            for (int i = 0; i < data.Length; i++)
            {
                // Format "X" has no padding, so a byte 0x0A adds "A" but 0xFF adds "FF", and the
                // result is 16 to 32 characters long rather than always 32.
                output += data[i].ToString("X");
            }
            return output;
        }

    }
}
