/*
 * Login contract: cloud login with optional password remembering, listing or deleting users by
 * account, and offline login by user id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace K12SmartLessonIClicker.AppService
{
    public interface ILoginAppService
    {
        Task<LoginCloudRebackDto> RequestCloudLogin(UserLoginDto request, bool isRemberPassword);

        List<UserRequestDto> GetAllUser();

        void DeleteUserInfo(string account);

        /// <summary>
        /// 用户离线登录
        /// </summary>
        void UserOfflineLogin(int id);
    }
}
