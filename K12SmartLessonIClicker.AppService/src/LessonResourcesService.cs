/*
 * Fetches pages of exercise packages from the cloud "question/list" endpoint, copies each one into
 * the local Tb_LibraryPackage table and starts a background download of its file. The service also
 * serves local pages and soft-deletes packages. GetCloudExcriseBasicData calls
 * AddExercisesDatasToDB, which adds every fetched item to _exerciseList. DeleteByCloudResource
 * then marks local packages that no fetched item matched as invalid and clears that list, so it
 * belongs after all pages of a listing are fetched. Deletions set IsValid to 0 instead of removing
 * rows. Course, grade and school come from static caches.
 */
using AutoMapper;
using K12SmartLessonIClicker.AppService.LessonResources.Dto;
using K12SmartLessonIClicker.Common;
using K12SmartLessonIClicker.Common.Base;
using K12SmartLessonIClicker.Data.Platform;
using K12SmartLessonIClicker.EntityFramework;
using K12SmartLessonIClicker.EntityFramework.Entities;
using K12SmartLessonIClicker.Strings;
using K12SmartLessonIClicker.Web;
using K12SmartLessonIClicker.Web.CloudModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace K12SmartLessonIClicker.AppService
{
    public class LessonResourcesService : ILessonResourcesService
    {
        #region  constructors member
        private readonly Repository<Tb_LibraryPackage> _workRepository;
        private readonly Repository<Tb_QusetionGroup> _qusetionGroupRepository;
        private readonly Repository<Tb_QuestionResource> _qusetionResourceRepository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogService _logService;
        private readonly IHttpPlatFormClient _httpPlatform;
        /// <summary>
        /// Collects every item fetched over all calls to GetCloudExcriseBasicData, including items
        /// later removed from the returned page; DeleteByCloudResource reads it and then resets it.
        /// </summary>
        private List<ExerciserResourceDto> _exerciseList = new List<ExerciserResourceDto>();

        public LessonResourcesService(IUnitOfWork unitOfWork, ILogService logService, IHttpPlatFormClient httpPlatFormClient)
        {
            _unitOfWork = unitOfWork;
            _logService = logService;
            _workRepository = _unitOfWork.Repository<Tb_LibraryPackage>();
            _qusetionGroupRepository = _unitOfWork.Repository<Tb_QusetionGroup>();
            _qusetionResourceRepository = _unitOfWork.Repository<Tb_QuestionResource>();
            _httpPlatform = httpPlatFormClient;
            _exerciseList = new List<ExerciserResourceDto>();
        }
        #endregion

        /// <summary>
        /// Builds the query from the cached course id and the paging arguments, maps each returned
        /// item to a DTO, stores the page locally and returns it. The returned LastId is the
        /// cloud's paging cursor, or -1 when the request gives null.
        /// </summary>
        public async Task<CloudExercisesDto> GetCloudExcriseBasicData(int gradeId, int semesterId, int source, int library, int lastId = 0, int limit = 20)
        {
            var model = new CloudExercisesDto();
            var courseId = ClassLoginDataCache.CourseId;
            // Course ids 21 through 29 go to the cloud as 1 through 9, so 23 becomes 3; other ids
            // go unchanged. Local rows still store the unadjusted ClassLoginDataCache.CourseId.
            if (courseId > 20 && courseId <= 29)
            {
                courseId -= 20;
            }
            var queryString = $"course_id={courseId}&grade_id={gradeId}&semester_id={semesterId}&source={source}&library={library}";
            queryString += $"&last_id={lastId}&limit={limit}";
            var result = await K12WebRequestApi.GetRequest<CloudExerciseQuestionModel>(_httpPlatform, "question/list", queryString, UserDataCache.SchoolToken, UserDataCache.SchoolCode);
            if (result != null)
            {
                foreach (var item in result.data.list)
                {
                    model.ExerciseList.Add(new ExerciserResourceDto()
                    {
                        Id = item.id,
                        Title = item.title,
                        Key = item.key,
                        CreatedTime = Convert.ToDateTime(item.created),
                        Publisher = item.publisher,
                        Power = item.power,
                        IsScore = item.is_score,
                        Score = 0,
                        UserId = item.user_id,
                        IsOpen = item.is_open
                    });
                }
                model.LastId = result.data.last_id;
                // Storage is skipped for an empty page; AddExercisesDatasToDB may shrink
                // ExerciseList, so the caller gets back only new or retitled items.
                if (model.ExerciseList.Count>0)
                {
                    AddExercisesDatasToDB(model, gradeId, semesterId, source, library);
                }
            }
            else
            {
                model.LastId = -1;
            }
            return model;
        }

        /// <summary>
        /// For each fetched item, inserts a row and downloads its file when the school, course and
        /// grade have no row with that cloud id; otherwise it updates the existing row's key, path
        /// and title. Stored items whose title is unchanged are removed from model.ExerciseList, so
        /// the page holds only what the display must add or refresh.
        /// </summary>
        private void AddExercisesDatasToDB(CloudExercisesDto model,int gradeId,int semesterId,int sourceId,int libraryId)
        {
            List<ExerciserResourceDto> removeItem = new List<ExerciserResourceDto>();
            foreach (var item in model.ExerciseList)
            {
                // IsNew is 1 when the cloud creation time is under 24 hours before now; fetched
                // packages get Type 0 and IsValid 1. The lookup below matches the cached grade id,
                // while a new row stores the gradeId argument.
                Tb_LibraryPackage libraryPackage = new Tb_LibraryPackage()
                {
                    CloudId = item.Id,
                    Title = item.Title,
                    CloudKey = item.Key,
                    RealCreateTimes = Convert.ToDateTime(item.CreatedTime),//云端创建时间
                    GradeId = gradeId,
                    CourseId = ClassLoginDataCache.CourseId,
                    SemesterId = semesterId,
                    Type = 0,
                    SourceId = sourceId,
                    LibraryId = libraryId,
                    IsValid = 1,
                    Score = item.Score,
                    IsScore = item.IsScore,
                    IsOpen = item.IsOpen,
                    Power = item.Power,
                    IsNew = DateTimeHelper.DiffHours(DateTime.Now,Convert.ToDateTime(item.CreatedTime))<24?1:0,
                    FKSchoolId = ForeignKeyIdCache.CurrentSchoolId
                };
                //判断是否存在云端id的习题
                var exercise = _workRepository.Get(p => p.FKSchoolId == libraryPackage.FKSchoolId && p.CloudId == libraryPackage.CloudId 
                && p.CourseId == ClassLoginDataCache.CourseId && p.GradeId == ClassLoginDataCache.GradeId).FirstOrDefault();
                // For a new cloud id, the local path is the download folder plus the file-name
                // part of the cloud key. The download runs in the background, so the row is
                // committed whether or not the file has arrived.
                if (exercise==null)
                {
                    //下载url
                    libraryPackage.LocationPath = item.LocationPath = Path.Combine(FilePathConstants.DOWNLOAD_EXERCISE_PATH, Path.GetFileName(libraryPackage.CloudKey));
                    //开始下载
                    DownLoadExercise(libraryPackage.CloudKey, libraryPackage.LocationPath);
                    _workRepository.Add(libraryPackage);
                }
                else 
                {
                    // A changed, non-empty stored key means the cloud file was replaced: the new
                    // file is downloaded to a path built from the new key and CloudModify is set
                    // to 1. libraryPackage is not added here; only its path is reused.
                    if (exercise.CloudKey!=item.Key && !StringExtend.IsNullOrEmpty(exercise.CloudKey))
                    {
                        libraryPackage.LocationPath = item.LocationPath = Path.Combine(FilePathConstants.DOWNLOAD_EXERCISE_PATH, Path.GetFileName(libraryPackage.CloudKey));
                        //开始下载
                        DownLoadExercise(libraryPackage.CloudKey, libraryPackage.LocationPath);
                        exercise.LocationPath = libraryPackage.LocationPath;
                        exercise.CloudModify = 1;//云端修改
                        exercise.CloudKey = item.Key;
                    }
                    // Runs after the check above, so a row whose key was just set to a non-empty
                    // new key does not enter this branch and is not downloaded twice.
                    if (StringExtend.IsNullOrEmpty(exercise.CloudKey))//用于处理版本升级，用户之前存下的数据，离线浏览缺少cloudKey和locationPath
                    {
                        exercise.CloudKey = item.Key;
                        exercise.LocationPath = Path.Combine(FilePathConstants.DOWNLOAD_EXERCISE_PATH, Path.GetFileName(item.Key));
                        DownLoadExercise(exercise.CloudKey, exercise.LocationPath);
                        exercise.CloudModify = 1;
                    }
                    // Items already stored are dropped from the returned page unless their title
                    // changed, in which case the title is updated in place and the item stays.
                    removeItem.Add(item);
                    if (exercise.Title!= item.Title)
                    {
                        exercise.Title = item.Title;
                        removeItem.Remove(item);//修改标题，前台页面显示刷新
                    }
                }
                // Commits once per item, so each insert or update is saved before the next lookup,
                // and an exception leaves the earlier items saved.
                _unitOfWork.Commit();
            }
            // The whole page, before removals, goes into _exerciseList so that
            // DeleteByCloudResource also counts items that already existed locally.
            _exerciseList.AddRange(model.ExerciseList);
            // Removal waits until after the loop because the list cannot change while it is
            // enumerated.
            foreach (var item in removeItem)
            {
                model.ExerciseList.Remove(item);
            }
        }
        /// <summary>
        /// 删除云端离线包
        /// </summary>
        public void DeleteByCloudResource()
        {
            // With no fetched items nothing is invalidated; without this check every package would
            // be marked invalid when no cloud data was loaded.
            if (_exerciseList.Count==0)
            {
                return;
            }
            // Checks only rows of the current school, course and grade whose IsOffline is not 1; a
            // row becomes invalid when no fetched item carries its cloud id.
            foreach (var item in _workRepository.Find(p => p.FKSchoolId == ForeignKeyIdCache.CurrentSchoolId && p.CourseId == ClassLoginDataCache.CourseId && p.GradeId == ClassLoginDataCache.GradeId && p.IsOffline != 1).ToList())
            {
                if (_exerciseList.FirstOrDefault(p => p.Id == item.CloudId)==null)
                {
                    item.IsValid = 0;
                }
            }
            _unitOfWork.Commit();
            // Reset so the next listing starts from an empty set.
            _exerciseList = new List<ExerciserResourceDto>();
        }
        /// <summary>
        /// Starts an asynchronous download of the key, joined to UserDataCache.FileUrl, into
        /// locationPath and returns at once. On completion the client is disposed; on error the
        /// error is logged and any partial file is deleted, and a failed delete is logged too. No
        /// result reaches the caller.
        /// </summary>
        private void DownLoadExercise(string key,string locationPath)
        {
            var cloudAddress = Path.Combine(UserDataCache.FileUrl, key);
            WebClient web = new WebClient();
            web.DownloadFileCompleted += (s, e) =>
            {
                web.Dispose();
                if (e.Error != null)
                {
                    _logService.WriteErrorLog(typeof(LessonResourcesService), e.Error);
                    try
                    {
                        if (File.Exists(locationPath))
                        {
                            File.Delete(locationPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logService.WriteErrorLog(typeof(LessonResourcesService), ex);
                    }
                }
            };
            web.DownloadFileAsync(new Uri(cloudAddress),locationPath);
        }
        /// <summary>
        /// Returns one page of valid packages for the cached grade, course and school, newest cloud
        /// creation time first. pageIndex starts at 1: page 2 with size 20 skips 20 rows and takes
        /// up to 20. Id here is the local row id, not the cloud id, and Score is 0 whenever IsScore
        /// is 0.
        /// </summary>
        public List<ExerciserResourceDto> GetExercisesDatasPagingByFKid(int pageIndex,int pageSize)
        {
            var result = new List<ExerciserResourceDto>();
            var test = _workRepository.GetAll().ToList();
            var model = _workRepository.AsQueryable().Where(p => p.GradeId == ClassLoginDataCache.GradeId && p.CourseId == ClassLoginDataCache.CourseId
                && p.FKSchoolId == ForeignKeyIdCache.CurrentSchoolId && p.IsValid == 1)
                .OrderByDescending(p=>p.RealCreateTimes)
                .Skip((pageIndex-1)*pageSize).Take(pageSize).ToList();
            if (model != null)
            {
                result = new Func<List<ExerciserResourceDto>>(() =>
                {
                    var packageList = new List<ExerciserResourceDto>();
                    model.ForEach(libraryPageage =>
                    {
                        packageList.Add(new ExerciserResourceDto()
                        {
                            Id = (int)libraryPageage.Id,
                            Title = libraryPageage.Title,
                            LocationPath = libraryPageage.LocationPath,
                            CreatedTime = libraryPageage.RealCreateTimes,
                            IsNewResource = libraryPageage.IsNew == 1,
                            Power = libraryPageage.Power,
                            IsScore = libraryPageage.IsScore,
                            Score = libraryPageage.IsScore==0?0:libraryPageage.Score
                        });
                    });
                    return packageList;
                })();
            }
            return result;
        }
            /// <summary>
            /// 删除手动创建的习题数据
            /// </summary>
            /// <param name="exerciserResourceDto"></param>
        public void DeleteExercisesData(ExerciserResourceDto exerciserResourceDto)
        {
            // Finds the row by local id, marks it invalid and asks the cloud to delete it by cloud
            // id. The cloud call is not awaited, so Commit and the success log run before it
            // finishes. Exceptions are logged as the innermost inner exception.
            try
            {
                var data = _workRepository.First(p => p.Id == exerciserResourceDto.Id);
                if (data!=null)
                {
                    data.IsValid = 0;
                    DeleteCloudExerciseData(data.CloudId);
                }
                _unitOfWork.Commit();
                _logService.WriteInformationLog(typeof(LessonResourcesService), "删除资源成功");
            }
            catch (Exception ex)
            {
                Exception temp = ex;
                while (temp.InnerException != null)
                {
                    temp = temp.InnerException;
                }
                _logService.WriteErrorLog(typeof(LessonResourcesService), temp);
            }
        }
        /// <summary>
        /// Posts the cloud id to "question/del" with the school token and code; being async void,
        /// it cannot be awaited by callers.
        /// </summary>
        private async void DeleteCloudExerciseData(int cloudId)
        {
             var url = $"id={cloudId}";
            await K12WebRequestApi.PostRequest(_httpPlatform,"question/del",url, UserDataCache.SchoolToken, UserDataCache.SchoolCode, 1);
        }
        /// <summary>
        /// Clears IsNew on each new package of the current school whose CreateTime is more than 24
        /// hours before now.
        /// </summary>
        public void UpdataNewResource()
        {
            try
            {
                var haveNews = _workRepository.Get(p => p.IsNew == 1 && p.FKSchoolId == ForeignKeyIdCache.CurrentSchoolId);
                foreach (var item in haveNews)
                {
                    if (DateTimeHelper.DiffHours(DateTime.Now,item.CreateTime)>24)
                    {
                        item.IsNew = 0;//设置为旧的习题
                    }
                }
                // A single commit saves all cleared flags; a failure is logged as the innermost
                // exception and not rethrown.
                _unitOfWork.Commit();
                _logService.WriteInformationLog(typeof(LessonResourcesService), "更新资源列表 isnew 成功");
            }
            catch (Exception ex)
            {
                Exception temp = ex;
                while (temp.InnerException != null)
                {
                    temp = temp.InnerException;
                }
                _logService.WriteErrorLog(typeof(LessonResourcesService), temp);
            }
        }
    }
}
