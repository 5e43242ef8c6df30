using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using AutoMapper;
using K12SmartLessonIClicker.AppService.LessonResources.Dto;
using K12SmartLessonIClicker.AppService.QuestionWork.Dto;
using K12SmartLessonIClicker.Common;
using K12SmartLessonIClicker.Common.Base.Common;
using K12SmartLessonIClicker.Data.Platform;
using K12SmartLessonIClicker.EntityFramework.Entities;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Strings;
using K12SmartLessonIClicker.Strings.Base.DataCloud;
using K12SmartLessonIClicker.Web;
using K12SmartLessonIClicker.Web.CloudModels;
using Xunit;

namespace K12SmartLessonIClicker.AppService.Tests
{
    public class ServiceJobTests : IClassFixture<SignedInCloud>
    {
        private readonly SignedInCloud _cloud;

        public ServiceJobTests(SignedInCloud cloud)
        {
            _cloud = cloud;
        }

        [Fact]
        public void MapsAreValidAndLogsAreWritten()
        {
            Mapper.Configuration.AssertConfigurationIsValid();
            _cloud.Get<ILogService>().WriteInformationLog(typeof(ServiceJobTests), "log check");
            Assert.Contains(Directory.GetFiles(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Logs")), f => File.ReadAllText(f).Contains("log check"));
        }

        [Fact]
        public void RegionListKeepsOpenRegionsAndItsGatewayBecomesTheBaseUrl()
        {
            var areas = _cloud.Get<IAreaService>();
            var regions = areas.GetAreaWebData();

            Assert.Equal(new[] { "示范区" }, regions.Select(p => p.Name));
            areas.UpdataLocalityByName("示范区");
            Assert.Equal("示范区", areas.GetLocalitySelected().Name);
            Assert.Equal("http://cloud.k12.test/api", CloudApiAddress.BaseUrl);
            Assert.Equal("440300", ForeignKeyIdCache.CurrentRegionId);
            Assert.True(GetConnectedStateApiHelper.IsInternetConnected());
        }

        [Fact]
        public async Task OnlineLoginThenSchoolListAndSchoolToken()
        {
            var login = await _cloud.Get<ILoginAppService>().RequestCloudLogin(new UserLoginDto { Account = SignedInCloud.Account, Password = "secret", SerectPassword = "c2VjcmV0" }, true);
            Assert.Equal(200, login.Status);
            Assert.Equal((int)UserType.TeacherAccount, login.UserType);
            Assert.Equal("secret", _cloud.Get<ILoginAppService>().GetAllUser().Single(p => p.Account == SignedInCloud.Account).Password);

            var schools = _cloud.Get<ISchoolService>();
            var cloudSchools = await schools.GetCloudSchoolData();
            Assert.Equal("示范中学", cloudSchools.Single().SchoolName);
            Assert.Single(schools.GetCurrentShools());
            schools.SelectSchoolByName("示范中学");
            UserDataCache.SchoolToken = null;
            Assert.True(await schools.IdentityLogin());
            Assert.StartsWith("st", UserDataCache.SchoolToken);
        }

        [Fact]
        public async Task TeacherClassesAndStudents()
        {
            var classHome = _cloud.Get<IClassHomeService>();
            Assert.Equal(3, await classHome.RequestCloudTeacherInformation());
            var classes = classHome.GetClassListByFkId();
            Assert.Equal(new[] { "一班数学", "一班英语", "二班数学" }, classes.Select(p => p.ClassName + p.CourseName).OrderBy(p => p));
            Assert.True(File.Exists(ClassLoginDataCache.TeacherImagePath));

            classHome.UpdateSelectTime(classes.First(p => p.ClassName == "一班" && p.CourseName == "数学"));
            await classHome.RequestCloudStudentInfomation();
            Assert.Equal(new[] { "张三", "李四", "王五" }, ClassLoginDataCache.StudentListCache.Select(p => p.Name));
            Assert.All(ClassLoginDataCache.StudentListCache, p => Assert.NotEmpty(p.macAddress));
            classHome.GetStudentDataByOffline();
            Assert.Equal(3, ClassLoginDataCache.StudentListCache.Count);
        }

        [Fact]
        public async Task CloudExercisesArePulledAndDownloaded()
        {
            var lessons = _cloud.Get<ILessonResourcesService>();
            var page = await lessons.GetCloudExcriseBasicData(ClassLoginDataCache.GradeId, 1, 0, 0);
            Assert.Equal(-1, page.LastId);

            var package = _cloud.Get<IUnitOfWork>().Repository<Tb_LibraryPackage>().First(p => p.CloudId == 1001);
            var json = SignedInCloud.WaitFor(() => ReadExercise(package.LocationPath), p => p.sections != null);
            Assert.Equal(new[] { "B", "AC", "true" }, json.sections.SelectMany(s => s.questions).Select(q => q.correct));
        }

        [Fact]
        public async Task CustomExerciseIsStoredUploadedChangedAndDeleted()
        {
            var questions = _cloud.Get<IQuestionService>();
            var id = await questions.AddClassExercise(NewExercise("有理数小测"));
            var package = questions.GetExerciseInCludeQuestion(id);
            Assert.Equal(3, package.QuestionGroupList.SelectMany(p => p.QuestionList).Count());
            Assert.True(package.CloudId > 0);
            Assert.Equal(new[] { "B", "AC", "true" }, CloudAnswers(package.CloudId, p => p.Length == 3));

            var changed = package.QuestionGroupList[0].QuestionList.Select(p => new QuestionResourceDto { Id = p.Id, Answer = p.Number == 1 ? "CD" : p.Answer, Options = p.Options }).ToList();
            questions.UpdateExerciseQuestionAnswer(changed, id);
            var first = questions.GetExerciseInCludeQuestion(id).QuestionGroupList[0].QuestionList[0];
            Assert.Equal("CD", first.Answer);
            Assert.Equal(1, first.Type);
            Assert.Equal(new[] { "CD", "AC", "true" }, CloudAnswers(package.CloudId, p => p.Length == 3 && p[0] == "CD"));

            _cloud.Get<ILessonResourcesService>().DeleteExercisesData(new ExerciserResourceDto { Id = (int)id });
            Assert.Null(questions.GetQuestions(id));
            Assert.NotNull(SignedInCloud.WaitFor(() => CloudList(), p => p.All(e => e.id != package.CloudId)));
        }

        [Fact]
        public async Task ExerciseWhoseContentTheCloudRefusesStaysPendingAndGoesUpLater()
        {
            var refusing = new QuestionService(_cloud.Get<IUnitOfWork>(), _cloud.Get<ILogService>(), new SaveRefusingClient(_cloud.Get<IHttpPlatFormClient>()));
            var id = await refusing.AddClassExercise(NewExercise("被拒练习"));
            var stored = _cloud.Get<IUnitOfWork>().Repository<Tb_LibraryPackage>().First(p => p.Id == id);
            Assert.Equal(0, stored.CloudId);

            _cloud.Get<IQuestionService>().PostHistoryUnPostExercise();
            Assert.NotNull(SignedInCloud.WaitFor(() => stored, p => p.CloudId > 0));
            Assert.Equal(new[] { "B", "AC", "true" }, CloudAnswers(stored.CloudId, p => p.Length == 3));
        }

        [Fact]
        public void AnsweredExerciseIsSavedWithRatesAndScores()
        {
            var recordId = SaveAnsweredRecord(out var packageId);
            var records = _cloud.Get<IUnitOfWork>();
            var record = records.Repository<Tb_ClassRecord>().First(p => p.Id == recordId);
            Assert.Equal(66.7f, record.TotalCorrectRate);
            Assert.Equal(4.5f, record.AvgScore);
            Assert.Equal(1, record.ScoreMode);
            // question 2 is half right for one of two students: correct rate 50, score rate 75
            Assert.Equal(new[] { 100, 75, 50 }, records.Repository<Tb_UseQuestion>().Get(p => p.FKClassRecordId == recordId).OrderBy(p => p.Id).Select(p => p.CorrectRate));

            var service = _cloud.Get<IClassRecordService>();
            var analy = service.GetQuestionAnaly(service.GetQuestionWorkView(recordId));
            Assert.Equal(4.5f, analy.AverageScore);
            Assert.Equal(6f, analy.TotalScore);
            Assert.Equal(66.67, analy.TotalCorrectRate, 2);
            Assert.Equal(new[] { 100.0, 75, 50 }, analy.QuestionViews.Select(p => p.CorrectRate));
            Assert.Equal(new[] { 100f, 75, 50 }, analy.Questions.Select(p => p.ScoreRate));
            Assert.Equal(new[] { 6f, 3 }, analy.Students.Select(p => p.Score));
            Assert.Equal(1, analy.Rate90Count);
            Assert.Equal(1, analy.Rate00Count);
            var multiple = service.GetQuestionAnalyDetails((int)analy.QuestionViews[1].QuestionId, analy);
            Assert.Equal(new[] { 2, 0, 1, 0, 0 }, multiple.OptionAnaly.Select(p => p.StudentCount));
            Assert.Equal(new[] { 1, 0, 1, 0, 0 }, multiple.OptionAnaly.Select(p => p.IsRight));
            Assert.Equal(packageId, service.GetPackageIdByRecordName(recordId));
            Assert.Contains(service.GetAllClassRecord((int)ForeignKeyIdCache.CurrentClassRoomId, 1, 10), p => p.RecordId == recordId && p.Type == 1 && p.QuestionCount == 3);
        }

        [Fact]
        public async Task UploadedRecordComesBackAsACloudRecordWithDetails()
        {
            var recordId = SaveAnsweredRecord(out _);
            var service = _cloud.Get<IClassRecordService>();
            Assert.Equal("", await service.UploadClassWork(recordId));
            Assert.DoesNotContain(service.GetUnUploadClassRecordList((int)ForeignKeyIdCache.CurrentClassRoomId), p => p.ClassRecordId == recordId);

            Assert.Equal(-1, await service.GetCloudRecord(ClassLoginDataCache.ClassId, ClassLoginDataCache.CourseId, 1, 0));
            var record = _cloud.Get<IUnitOfWork>().Repository<Tb_ClassRecord>().First(p => p.Id == recordId);
            var hash = record.Hash;
            var cloudRecord = _cloud.Get<IUnitOfWork>().Repository<Tb_CloudRecord>().First(p => p.Hash == hash);
            Assert.Equal(3, cloudRecord.QuestionCount);
            // listed once, as the local record
            Assert.Single(service.GetAllClassRecord((int)ForeignKeyIdCache.CurrentClassRoomId, 1, 100), p => p.Hash == hash);

            Assert.True(await service.GetClodRecordDetails(ClassLoginDataCache.ClassId, (int)cloudRecord.CloudId));
            var report = service.GetCloudClassRecordInfo((int)cloudRecord.CloudId);
            Assert.Equal(4.5f, JsonHelper.JsonToEntity<ExerciseAnalyView>(report.RecordJson).AverageScore);
            Assert.Equal(record.CreateTime.ToString("yyyy-MM-dd HH:mm"), JsonHelper.JsonToEntity<ExerciseAnalyView>(report.RecordJson).WorkTime);
            Assert.Equal(3, JsonHelper.JsonToEntity<List<ExerciseViewCloudDetail>>(report.RecordJsonDetail).Count);
            var detail = await service.GetExerciseStudentDetail((int)cloudRecord.CloudId);
            Assert.Equal(new[] { 1, 3, 2 }, detail.list.Single(p => p.student_name == "李四").questions.Select(p => p.judge));

            // a deleted record leaves the list, its cloud copy with it
            service.DeleteClassRecord(recordId);
            Assert.DoesNotContain(service.GetAllClassRecord((int)ForeignKeyIdCache.CurrentClassRoomId, 1, 100), p => p.Hash == hash);
        }

        [Fact]
        public void UpdateIsOfferedOnlyForAnOlderVersion()
        {
            var updates = _cloud.Get<IUpdateService>();
            Assert.True(updates.CheckUpdate("0.9.0.0"));
            Assert.False(updates.CheckUpdate("1.0.0"));
            Assert.Equal("1.0.0", updates.GetUpdateInfo().data.version);
        }

        [Fact]
        public async Task RefusedLoginAndRefusedTokensChangeNothing()
        {
            var login = await _cloud.Get<ILoginAppService>().RequestCloudLogin(new UserLoginDto { Account = "nobody", Password = "x", SerectPassword = "eA==" }, true);
            Assert.Equal(400, login.Status);
            Assert.DoesNotContain(_cloud.Get<ILoginAppService>().GetAllUser(), p => p.Account == "nobody");

            var recordId = SaveAnsweredRecord(out _);
            var schoolToken = UserDataCache.SchoolToken;
            var userToken = UserDataCache.Token;
            try
            {
                UserDataCache.SchoolToken = "expired";
                UserDataCache.Token = "expired";
                Assert.NotEqual("", await _cloud.Get<IClassRecordService>().UploadClassWork(recordId));
                Assert.Equal(-1, (await _cloud.Get<ILessonResourcesService>().GetCloudExcriseBasicData(7, 1, 0, 0)).LastId);
                Assert.Empty(await _cloud.Get<ISchoolService>().GetCloudSchoolData());
            }
            finally
            {
                UserDataCache.SchoolToken = schoolToken;
                UserDataCache.Token = userToken;
            }
            Assert.Contains(_cloud.Get<IClassRecordService>().GetUnUploadClassRecordList((int)ForeignKeyIdCache.CurrentClassRoomId), p => p.ClassRecordId == recordId);
        }

        [Fact]
        public async Task WithoutTheCloudTheProgramGoesOfflineAndKeepsExercisesLocal()
        {
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            var port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            long deleted;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            try
            {
                Assert.False(GetConnectedStateApiHelper.IsInternetConnected());
                var id = await _cloud.Get<IQuestionService>().AddClassExercise(NewExercise("离线练习"));
                var package = _cloud.Get<IUnitOfWork>().Repository<Tb_LibraryPackage>().First(p => p.Id == id);
                Assert.Equal(1, package.IsOffline);
                Assert.Equal(0, package.CloudId);
                deleted = await _cloud.Get<IQuestionService>().AddClassExercise(NewExercise("离线删除"));
                _cloud.Get<ILessonResourcesService>().DeleteExercisesData(new ExerciserResourceDto { Id = (int)deleted });
                await _cloud.Get<IQuestionService>().AddClassExercise(NewExercise("数&形=1+1"));
            }
            finally
            {
                WebRequest.DefaultWebProxy = new WebProxy(_cloud.Proxy);
            }
            Assert.True(GetConnectedStateApiHelper.IsInternetConnected());

            // back online, the pending exercises go up whole and a deleted one stays deleted
            _cloud.Get<IQuestionService>().PostHistoryUnPostExercise();
            var uploaded = SignedInCloud.WaitFor(() => CloudList().FirstOrDefault(p => p.title == "数&形=1+1"), p => true);
            Assert.NotNull(uploaded);
            Assert.Equal(new[] { "B", "AC", "true" }, CloudAnswers(uploaded.id, p => p.Length == 3));
            var stored = _cloud.Get<IUnitOfWork>().Repository<Tb_LibraryPackage>().First(p => p.Id == deleted);
            Assert.Equal(0, stored.IsValid);
            Assert.Equal(0, stored.CloudId);
        }

        /// <summary>
        /// A scored exercise of two groups: single B and multiple AC (1 point if half right), then
        /// judgement true; 2 points each.
        /// </summary>
        private static LibraryPackageDto NewExercise(string title)
        {
            var exercise = new LibraryPackageDto { Title = title, IsScore = 1, Score = 6, IsOpen = 1 };
            var select = new QuestionGroupDto { Order = ConvertNumHelper.ConvertNumberToChina(1), Number = 1, QType = QuestionType.Select, Score = 2, Title = "选择题" };
            select.QuestionList.Add(new QuestionResourceDto { Number = 1, Options = 4, Type = 0, Answer = "B", Score = 2 });
            select.QuestionList.Add(new QuestionResourceDto { Number = 2, Options = 4, Type = 1, Answer = "AC", Score = 2, MissingScore = 1 });
            var judge = new QuestionGroupDto { Order = ConvertNumHelper.ConvertNumberToChina(2), Number = 2, QType = QuestionType.Judge, Score = 2, Title = "判断题" };
            judge.QuestionList.Add(new QuestionResourceDto { Number = 3, Options = 2, Type = 2, Answer = "1", Score = 2 });
            exercise.QuestionGroupList.Add(select);
            exercise.QuestionGroupList.Add(judge);
            return exercise;
        }

        /// <summary>
        /// The exercise answered as the answer screen records it: 张三 all right, 李四 right, half
        /// right, wrong, 王五 not submitted; then saved as the answer screen saves it.
        /// </summary>
        private long SaveAnsweredRecord(out long packageId)
        {
            packageId = _cloud.Get<IQuestionService>().AddClassExercise(NewExercise("课堂练习")).Result;
            var package = _cloud.Get<IQuestionService>().GetQuestions(packageId);
            var questions = package.QuestionGroupList.SelectMany(g => g.QuestionList).Select(q => new QuestionView
            {
                QuestionId = q.Id, Answer = q.Answer, Score = q.Score, Number = q.Number, Type = q.Type, Options = q.Options, BigNum = (int)q.FKQusetionGroupId, MissingScore = q.MissingScore
            }).ToArray();
            var answers = new Dictionary<string, string[]> { { "张三", new[] { "B", "AC", "1" } }, { "李四", new[] { "B", "A", "0" } } };
            var view = new QuestionWorkView
            {
                WorkName = package.Title,
                WorkTime = 95,
                Score = package.ObjectiveScore,
                Questions = questions,
                Students = ClassLoginDataCache.StudentListCache.Select(p => new StudentView
                {
                    StudentId = p.StudentId,
                    Name = p.Name,
                    IsCommit = answers.ContainsKey(p.Name) ? 1 : 0,
                    Results = answers.ContainsKey(p.Name) ? questions.Select((q, i) => new ResultView
                    {
                        QuestionId = q.QuestionId,
                        Result = answers[p.Name][i],
                        IsCorrect = answers[p.Name][i] == q.Answer ? 1 : q.Type == 1 && answers[p.Name][i] != "" && answers[p.Name][i].All(c => q.Answer.IndexOf(c) >= 0) ? 2 : 0
                    }).ToArray() : new ResultView[0]
                }).ToArray()
            };
            var analy = _cloud.Get<IClassRecordService>().GetQuestionAnaly(view);
            view.CorrectRate = (float)System.Math.Round(analy.TotalCorrectRate, 1, System.MidpointRounding.AwayFromZero);
            view.AvgScore = analy.AverageScore;
            return _cloud.Get<IQuestionWorkService>().SaveQuestionWorkData(view, packageId, package.Title);
        }

        /// <summary>
        /// The program's client, with a cloud that answers question/save with a refusal.
        /// </summary>
        private class SaveRefusingClient : IHttpPlatFormClient
        {
            private readonly IHttpPlatFormClient _client;
            private string _route;

            public SaveRefusingClient(IHttpPlatFormClient client)
            {
                _client = client;
            }

            public void AddRequestHeader(string name, string value)
            {
                _route = name == "k12url" ? value : _route;
                _client.AddRequestHeader(name, value);
            }

            public Task<HttpResponseMessage> GetAsync(string url)
            {
                return _client.GetAsync(url);
            }

            public Task<HttpResponseMessage> PostAsync(string url, HttpContent content)
            {
                return _route == "question/save"
                    ? Task.FromResult(new HttpResponseMessage { Content = new StringContent("{\"status\":400,\"msg\":\"保存失败\",\"data\":null}") })
                    : _client.PostAsync(url, content);
            }
        }

        private static CloudExerciseQuestionJson ReadExercise(string path)
        {
            try
            {
                return JsonHelper.JsonToEntity<CloudExerciseQuestionJson>(File.ReadAllText(path));
            }
            catch (IOException)
            {
                return null;
            }
        }

        private List<CloudExerciseQuestionModel.InExerciseItem> CloudList()
        {
            var reply = K12WebRequestApi.GetRequest<CloudExerciseQuestionModel>(_cloud.Get<IHttpPlatFormClient>(), "question/list", "course_id=" + ClassLoginDataCache.CourseId + "&limit=100",
                UserDataCache.SchoolToken, UserDataCache.SchoolCode).Result;
            return reply.data.list;
        }

        /// <summary>
        /// The answers of the exercise's JSON on the cloud's file host, once they satisfy done.
        /// </summary>
        private string[] CloudAnswers(int cloudId, System.Func<string[], bool> done)
        {
            return SignedInCloud.WaitFor(() =>
            {
                var item = CloudList().First(p => p.id == cloudId);
                using (var client = new WebClient { Encoding = System.Text.Encoding.UTF8 })
                {
                    var json = JsonHelper.JsonToEntity<CloudExerciseQuestionJson>(client.DownloadString(UserDataCache.FileUrl + item.key));
                    return json.sections.SelectMany(s => s.questions).Select(q => q.correct).ToArray();
                }
            }, done);
        }
    }
}
