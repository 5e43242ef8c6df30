/*
 * Signs teachers in either through the cloud or from an account stored locally, and keeps the
 * local Tb_User table and the static UserDataCache in step. RequestCloudLogin posts the
 * credentials and, for non-teacher accounts, uses GetCloudIndexRelation to check that the account
 * also holds a teacher role. It then saves the user through AddUser and fills the cache, while
 * UserOfflineLogin fills the same cache from a stored row. Removal only sets IsValid to 0. Each
 * public method catches exceptions and logs the innermost one instead of throwing.
 */
using AutoMapper;
using K12SmartLessonIClicker.Common;
using K12SmartLessonIClicker.Data.Platform;
using K12SmartLessonIClicker.EntityFramework.Entities;
using K12SmartLessonIClicker.Strings;
using K12SmartLessonIClicker.Web;
using K12SmartLessonIClicker.Web.CloudModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web;

namespace K12SmartLessonIClicker.AppService
{
    public class LoginAppService : ILoginAppService
    {
        #region  constructors member
        private readonly Repository<Tb_User> _userNewRepository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogService _logService;
        private readonly IHttpPlatFormClient _httpPlatform;

        public LoginAppService(IUnitOfWork unitOfWork, ILogService logService, IHttpPlatFormClient httpPlatFormClient)
        {
            _unitOfWork = unitOfWork;
            _logService = logService;
            _userNewRepository = _unitOfWork.Repository<Tb_User>();
            _httpPlatform = httpPlatFormClient;
        }
        #endregion

        /// <summary>
        /// Maps valid users, most recently updated first, and keeps only the first row for each
        /// account. If two rows for one account were updated at 9:00 and 10:00, only the 10:00 row
        /// is kept. On failure it returns whatever was collected so far.
        /// </summary>
        public List<UserRequestDto> GetAllUser()
        {
            List<UserRequestDto> resultList = new List<UserRequestDto>();
            try
            {
                //获取本机全部的user
                var list = _userNewRepository.Get(p => p.IsValid == 1, null,"").OrderByDescending(p => p.UpdateTime);
                foreach (var item in list)
                {
                    var result = Mapper.Map<UserRequestDto>(item);
                    if (resultList.FirstOrDefault(p=>p.Account== result.Account)==null)
                    {
                        resultList.Add(result);
                    }
                }
                _logService.WriteInformationLog(typeof(LoginAppService), "获取全部用户成功");
            }
            catch (Exception ex)
            {
                Exception temp = ex;
                while (temp.InnerException != null)
                {
                    temp = temp.InnerException;
                }
                _logService.WriteErrorLog(typeof(LoginAppService), temp);
            }
            return resultList;
        }

        /// <summary>
        /// 请求云端登录事件
        /// </summary>
        /// <param name="request">登录实体</param>
        /// <param name="isRemberPassword">记住密码选项</param>
        /// <returns></returns>
        public async Task<LoginCloudRebackDto> RequestCloudLogin(UserLoginDto request, bool isRemberPassword)//添加User
        {
            // Status stays 0 and Messages null if an exception is thrown before the response is
            // read.
            var responseDto = new LoginCloudRebackDto();
            try
            {
                // SerectPassword is URL-encoded in place before it goes into the form string; the
                // account is not encoded.
                request.SerectPassword = HttpUtility.UrlEncode(request.SerectPassword);
                string queryString = "username=" + request.Account + "&password=" + request.SerectPassword;
                // Sets the process-wide ServicePointManager protocol to TLS 1.2, which affects all
                // later connections.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                var responseStr = await K12WebRequestApi.PostRequest(_httpPlatform, "cloud/member/login_rsa", queryString, "", "cloud", 0);
                var responseModel = JsonHelper.JsonToEntity<CloudLoginModel>(responseStr);
                // Only status 200 stores the user; any other status returns the cloud's status and
                // message with UserType 0.
                if (responseModel.status == 200)
                {
                    var userModel = Mapper.Map<Tb_User>(responseModel.data);
                    userModel.Account = request.Account;
                    // The plain Password is stored only when remembering is chosen; otherwise an
                    // empty string is stored.
                    if (isRemberPassword)
                    {
                        userModel.Password = request.Password;
                    }
                    else
                    {
                        userModel.Password = "";
                    }
                    userModel.IsValid = 1;
                    userModel.FKAreaId = ForeignKeyIdCache.CurrentAreaId;
                    userModel.CreateTime = DateTime.Now;//创建临时时间,以防写脏数据
                    userModel.UpdateTime = DateTime.Now;
                    // A non-teacher account goes on only if its relation list holds a teacher
                    // entry; otherwise the cloud's user type, status and message are returned, and
                    // nothing is stored or cached.
                    if (responseModel.data.user_type != (int)UserType.TeacherAccount)
                    {
                        if (!await GetCloudIndexRelation(userModel.KId.ToString(), userModel.Token))
                        {
                            responseDto.UserType = (int)responseModel.data.user_type;
                            responseDto.Status = responseModel.status;
                            responseDto.Messages = responseModel.msg;
                            return responseDto;
                        }
                    }
                    // Each successful login is cached as a teacher account, whatever type the
                    // cloud reported.
                    AddUser(userModel);
                    UserDataCache.Account = request.Account;
                    UserDataCache.Password = request.Password;
                    UserDataCache.UserType = (int)UserType.TeacherAccount;
                    UserDataCache.Kid = userModel.KId;
                    UserDataCache.Mobile = userModel.Mobile;
                    UserDataCache.Token = userModel.Token;
                    UserDataCache.FileUrl = userModel.FileDown;
                    responseDto.UserType = (int)UserType.TeacherAccount;
                }
                responseDto.Status = responseModel.status;
                responseDto.Messages = responseModel.msg;
                _logService.WriteInformationLog(typeof(LoginAppService), "获取云端账号信息成功");
            }
            catch (Exception ex)
            {
                Exception temp = ex;
                while (temp.InnerException != null)
                {
                    temp = temp.InnerException;
                }
                _logService.WriteErrorLog(typeof(LoginAppService), temp);
            }
            return responseDto;
        }
        /// <summary>
        /// Picks a stored user by local id, sets the offline flag and fills the cache from its row,
        /// then bumps UpdateTime so the user sorts first in GetAllUser. CurrentUserId and the
        /// offline flag are set before the lookup, so they stay set even if the lookup throws.
        /// </summary>
        public void UserOfflineLogin(int id)
        {
            try
            {
                ForeignKeyIdCache.CurrentUserId = id;
                ClassLoginDataCache.IsOfflineLogin = true;
                var data = _userNewRepository.First(p => p.Id == id);
                UserDataCache.Account = data.Account;
                UserDataCache.Password = data.Password;
                UserDataCache.Kid = data.KId;
                UserDataCache.Token = data.Token;
                UserDataCache.FileUrl = data.FileDown;
                UserDataCache.UserType = (int)UserType.TeacherAccount;
                data.UpdateTime = DateTime.Now;
                _unitOfWork.Commit();
                _logService.WriteInformationLog(typeof(LoginAppService), "离线登录 账号选择模块成功");

            }
            catch (Exception ex)
            {
                Exception temp = ex;
                while (temp.InnerException != null)
                {
                    temp = temp.InnerException;
                }
                _logService.WriteErrorLog(typeof(LoginAppService), temp);
            }
        }
        /// <summary>
        /// Marks the first row with this account invalid; other rows with the same account stay
        /// valid. Errors are logged as information, with only the innermost message.
        /// </summary>
        public void DeleteUserInfo(string account)
        {
            try
            {
                var data = _userNewRepository.First(p => p.Account == account);
                if (data != null)
                {
                    data.IsValid = 0;
                    _unitOfWork.Commit();
                    _logService.WriteInformationLog(typeof(LoginAppService), "删除用户成功:");
                }
            }
            catch (Exception ex)
            {
                Exception temp = ex;
                while (temp.InnerException != null)
                {
                    temp = temp.InnerException;
                }
                _logService.WriteInformationLog(typeof(LoginAppService), temp.Message);
            }
        }
        /// <summary>
        /// Sends the request through the shared client, with the cloud route in the "k12url" header
        /// and the query appended to CloudApiAddress.BaseUrl. Returns true as soon as any listed
        /// relation has the teacher user type; a non-200 status or no such entry gives false.
        /// </summary>
        private async Task<bool> GetCloudIndexRelation(string kid,string token)
        {
            string queryString = "kid=" + kid + "&user_type=1";
            _httpPlatform.AddRequestHeader("k12url", "cloud/index_relation_list");
            _httpPlatform.AddRequestHeader("k12token", token);
            _httpPlatform.AddRequestHeader("k12code", "cloud");
            _httpPlatform.AddRequestHeader("k12app", "\"bp\"");
            _httpPlatform.AddRequestHeader("k12av", "1");
            var response = await _httpPlatform.GetAsync(CloudApiAddress.BaseUrl + "?" + queryString);
            var result = await response.Content.ReadAsStringAsync();
            var responseModel = JsonHelper.JsonToEntity<CloudShoolModel>(result);
            if (responseModel.status == 200)
            {
                foreach (var item in responseModel.data.list)
                {
                    if (item.user_type == (int)UserType.TeacherAccount)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Matches an existing row by KId and the current area; a match gets the new password,
        /// validity, token and update time, and its other fields stay. Otherwise the new row is
        /// added. Returns Commit's result, or 0 on failure; RequestCloudLogin ignores it.
        /// </summary>
        private int AddUser(Tb_User userInfo)
        {
            int result = 0;
            try
            {
                var user = _userNewRepository.First(p => p.KId == userInfo.KId && p.FKAreaId == ForeignKeyIdCache.CurrentAreaId);
                if (user==null)
                {
                    _userNewRepository.Add(userInfo);
                }
                else
                {
                    user.Password = userInfo.Password;
                    user.IsValid = userInfo.IsValid;
                    user.Token = userInfo.Token;
                    user.UpdateTime = DateTime.Now;
                    // Copying the id back gives CurrentUserId the stored row's id in both
                    // branches.
                    userInfo.Id = user.Id;
                }
                result = _unitOfWork.Commit();
                ForeignKeyIdCache.CurrentUserId = userInfo.Id;
              
                _logService.WriteInformationLog(typeof(LoginAppService), "添加用户成功,用户Id:" + userInfo.Id);
            }
            catch (Exception ex)
            {
                Exception temp = ex;
                while (temp.InnerException != null)
                {
                    temp = temp.InnerException;
                }
                _logService.WriteErrorLog(typeof(LoginAppService), temp);
            }
            return result;
        }
    }
}
