/*
 * Keeps the current user's schools in step between the cloud service and the local Tb_School
 * table, and switches the active school. GetCloudSchoolData fetches the cloud list, maps each
 * entry to Tb_School and upserts them through AddSchoolList; GetCurrentShools reads the rows back
 * as CloudSchoolDto. Selecting a school, by name or by Id when offline, puts its Id in
 * ForeignKeyIdCache and its teacher, name, code and cloud user id in UserDataCache. IdentityLogin
 * then posts those cached values and saves the returned school token, so a school should be
 * selected first. The database-writing methods catch exceptions around their commit, log the
 * innermost one and do not rethrow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using K12SmartLessonIClicker.Common;
using K12SmartLessonIClicker.Data.Platform;
using K12SmartLessonIClicker.EntityFramework.Entities;
using K12SmartLessonIClicker.Strings;
using K12SmartLessonIClicker.Web;
using K12SmartLessonIClicker.Web.CloudModels;

namespace K12SmartLessonIClicker.AppService
{
    public class SchoolService : ISchoolService
    {
        /// <summary>
        /// Comes from the shared unit of work. Rows read through it are edited in place and saved
        /// by _unitOfWork.Commit without any Update call.
        /// </summary>
        private readonly Repository<Tb_School> _schoolNewReposeitory;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogService _logService;
        private readonly IHttpPlatFormClient _httpPlatform;

        public SchoolService(IUnitOfWork unitOfWork, ILogService logService, IHttpPlatFormClient httpPlatform)
        {
            _unitOfWork = unitOfWork;
            _schoolNewReposeitory = _unitOfWork.Repository<Tb_School>();
            _logService = logService;
            _httpPlatform = httpPlatform;
        }

        /// <summary>
        /// Upserts cloud schools for the current user by SchoolCode and returns one DTO per input.
        /// A new school is added and its DTO carries only the name and teacher. An existing row
        /// gets CreateTime reset and the new SchoolToken, and its DTO also carries UpdateTime as
        /// SelectTime. Because the list is built before the single commit, it is returned in full
        /// even if the commit fails. It holds only the entries reached if an earlier step throws.
        /// </summary>
        private List<CloudSchoolDto> AddSchoolList(List<Tb_School> schoolList)
        {
            List<CloudSchoolDto> DtoList = new List<CloudSchoolDto>();
            try
            {
                foreach (var itemSchool in schoolList)
                {
                    // The match needs both SchoolCode and the current user. The same code under
                    // another user counts as a new school.
                    var exeServer = _schoolNewReposeitory.Get(p => p.SchoolCode == itemSchool.SchoolCode && p.FKUserId == ForeignKeyIdCache.CurrentUserId).ToList();
                    if (exeServer.Count == 0)
                    {
                        _schoolNewReposeitory.Add(itemSchool);
                        DtoList.Add(new CloudSchoolDto
                        {
                            SchoolName = itemSchool.SchoolName,
                            TeacherName = itemSchool.TeacherName
                        });

                    }
                    else
                    {
                        // Only the first match is updated when duplicates exist.
                        var school = exeServer.First();
                        school.CreateTime = DateTime.Now;
                        school.SchoolToken = itemSchool.SchoolToken;
                        DtoList.Add(new CloudSchoolDto
                        {
                            SchoolName = school.SchoolName,
                            TeacherName = school.TeacherName,
                            SelectTime = school.UpdateTime
                        });
                    }
                }
                // One commit after the loop saves all adds and edits together.
                _unitOfWork.Commit();
                _logService.WriteInformationLog(typeof(SchoolService), "添加学校成功,学校Id:");
            }
            catch (Exception ex)
            {
                // Walks down to the innermost exception, so the log holds the root error instead
                // of its wrappers.
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                _logService.WriteErrorLog(typeof(SchoolService), ex);
            }
            return DtoList;
        }

        /// <summary>
        /// Stores a new token on the school named by UserDataCache.SchoolName. The match is by name
        /// alone, not by user, and takes the first row found.
        /// </summary>
        private void UpadataSchoolToke(string token)
        {
            // This lookup sits outside the try, so its exceptions go to the caller.
            var school = _schoolNewReposeitory.First(p => p.SchoolName == UserDataCache.SchoolName);
            try
            {
                if (school != null)
                    school.SchoolToken = token;
                _unitOfWork.Commit();
                _logService.WriteInformationLog(typeof(SchoolService), "更新学校Token成功,学校Id:" + school.Id);
            }
            catch (Exception ex)
            {
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                _logService.WriteErrorLog(typeof(SchoolService), ex);
            }
        }

        /// <summary>
        /// 获取云服务器登陆学校列表同步到数据库，并返回请求到的列表数据
        /// </summary>
        public async Task<List<CloudSchoolDto>> GetCloudSchoolData()
        {
            List<CloudSchoolDto> schoolRequestList = new List<CloudSchoolDto>();
            List<Tb_School> schoolList = new List<Tb_School>();
            var postArgString = "kid=" + UserDataCache.Kid + "&" +
                                "user_type=" + UserDataCache.UserType;
            // Sends the cached Kid and user type as query arguments with the cached login Token.
            var httpResult = await K12WebRequestApi.GetRequest(_httpPlatform, "cloud/index_relation_list", postArgString,
                UserDataCache.Token, "cloud", 0);
            var cloudSchoolModel = JsonHelper.JsonToEntity<CloudShoolModel>(httpResult);
            // Only status 200 leads to any database write. Any other status logs the status and
            // msg and returns an empty list.
            if (cloudSchoolModel.status == 200)
            {
                foreach (var item in cloudSchoolModel.data.list)
                {
                    // AutoMapper builds each Tb_School. The owner and CreateTime are then set
                    // here, because the cloud data does not carry the local user id.
                    var school = AutoMapper.Mapper.Map<Tb_School>(item);
                    school.FKUserId = ForeignKeyIdCache.CurrentUserId;
                    school.CreateTime = DateTime.Now;
                    schoolList.Add(school);
                }
                // With an empty cloud list, AddSchoolList is skipped and an empty result is
                // returned.
                if (schoolList.Count > 0)
                {
                    schoolRequestList = AddSchoolList(schoolList);
                }
            }
            else
            {
                _logService.WriteErrorLog(typeof(SchoolService), cloudSchoolModel.status.ToString());
                _logService.WriteErrorLog(typeof(SchoolService), cloudSchoolModel.msg);
            }
            return schoolRequestList;
        }

        /// <summary>
        /// 获得当前账户学校列表
        /// </summary>
        public List<CloudSchoolDto> GetCurrentShools()
        {
            List<CloudSchoolDto> dtos = new List<CloudSchoolDto>();
            // Reads every stored school of the current user without a remote call. UpdateTime,
            // which the select methods stamp, becomes SelectTime.
            foreach (var item in _schoolNewReposeitory.Get(p => p.FKUserId == ForeignKeyIdCache.CurrentUserId))
            {
                dtos.Add(new CloudSchoolDto
                {
                    Id = item.Id,
                    SchoolName = item.SchoolName,
                    TeacherName = item.TeacherName,
                    SelectTime = item.UpdateTime,
                    LocationAvatar = item.LocationAvatar
                });
            }
            return dtos;
        }

        /// <summary>
        /// 身份校验
        /// </summary>
        public async Task<bool> IdentityLogin()
        {
            var isSucess = false;
            // Form body with the cached user id and school code and a fixed type of 2. These cache
            // values come from a prior school selection.
            var content = new StringContent("user_id=" + UserDataCache.UserId + "&" +
                                            "school_code=" + UserDataCache.SchoolCode + "&" +
                                            "type=" + 2);
            content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
            // The cloud path, service code, token and a fixed version are sent as headers; the
            // body is posted to CloudApiAddress.BaseUrl. Network or JSON errors are not caught
            // here and reach the caller.
            _httpPlatform.AddRequestHeader("k12url", "school/identity/login");
            _httpPlatform.AddRequestHeader("k12code", "cloud");
            _httpPlatform.AddRequestHeader("k12token", UserDataCache.Token);
            _httpPlatform.AddRequestHeader("k12av", "1");
            var result = await _httpPlatform.PostAsync(CloudApiAddress.BaseUrl, content);
            var httpResult = await result.Content.ReadAsStringAsync();
            var cloudIdentityMeg = JsonHelper.JsonToEntity<CloudIdentityModel>(httpResult);
            // On status 200 the token goes to UserDataCache first and then to the row. Any other
            // status returns false with nothing changed.
            if(cloudIdentityMeg.status == 200)
            {
                UserDataCache.SchoolToken = cloudIdentityMeg.data.school_token;
                isSucess = true;
                UpadataSchoolToke(cloudIdentityMeg.data.school_token);
            }
            return isSucess;
        }
        /// <summary>
        /// 切换学校
        /// </summary>
        /// <param name="schoolName"></param>
        public int SelectSchoolByName(string schoolName)
        {
            int result = 0;
            try
            {
                // Trimming lets a name with stray spaces still match the stored name.
                schoolName = schoolName.Trim();
                var response = _schoolNewReposeitory.First(p => p.SchoolName == schoolName && p.FKUserId == ForeignKeyIdCache.CurrentUserId);
                if (response != null)
                {
                    // Fills the caches that IdentityLogin and the school-token update read from.
                    // Later code then works against this school.
                    ForeignKeyIdCache.CurrentSchoolId = response.Id;
                    UserDataCache.TeacherName = response.TeacherName;
                    UserDataCache.SchoolName = response.SchoolName;
                    UserDataCache.SchoolCode = response.SchoolCode;
                    UserDataCache.UserId = response.CloudUserId;
                    // Stamping UpdateTime records the selection; GetCurrentShools shows it as
                    // SelectTime.
                    response.UpdateTime = DateTime.Now;
                }
                // Returns what Commit reports, or 0 when an exception is caught.
                result = _unitOfWork.Commit();
                _logService.WriteInformationLog(typeof(SchoolService), "更新选择学校成功,学校Id:" + response.Id);
            }
            catch (Exception ex)
            {
                //记录日志
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                _logService.WriteErrorLog(typeof(SchoolService), ex);
            }
            return result;
        }
        /// <summary>
        /// 离线登录时选择学校
        /// </summary>
        /// <param name="id"></param>
        public void SelectShoolByOffline(long id)
        {
            try
            {
                // Looks up the school by primary key. If no row has that Id, First throws; the
                // error is logged and the caches stay as they were.
                var response = _schoolNewReposeitory.Get(p => p.Id == id).First();
                ForeignKeyIdCache.CurrentSchoolId = response.Id;
                UserDataCache.TeacherName = response.TeacherName;
                UserDataCache.SchoolName = response.SchoolName;
                UserDataCache.SchoolCode = response.SchoolCode;
                UserDataCache.UserId = response.CloudUserId;
                response.UpdateTime = DateTime.Now;
                _unitOfWork.Commit();
                _logService.WriteInformationLog(typeof(SchoolService), "更新选择学校成功,学校Id:" + response.Id);
            }
            catch (Exception ex)
            {
                while (ex.InnerException != null)
                {
                    ex = ex.InnerException;
                }
                _logService.WriteErrorLog(typeof(SchoolService), ex);
            }
        }
    }
}
