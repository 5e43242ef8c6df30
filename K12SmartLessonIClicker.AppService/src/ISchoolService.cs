/*
 * School contract: fetch authorized schools from the cloud, store a school chosen by name, run an
 * identity login, list the current account's schools, and pick a school by id offline.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace K12SmartLessonIClicker.AppService
{
    public interface ISchoolService
    {
        /// <summary>
        /// 获取云端已授权学校
        /// </summary>
        Task<List<CloudSchoolDto>> GetCloudSchoolData();

        /// <summary>
        /// 存储选择的学校
        /// </summary>
        int SelectSchoolByName(string schoolName);

        Task<bool> IdentityLogin();

        /// <summary>
        /// 获取当前登录账户下所有学校
        /// </summary>
        List<CloudSchoolDto> GetCurrentShools();

        /// <summary>
        /// 离线模式下设置用户学校
        /// </summary>
        void SelectShoolByOffline(long id);
    }
}
