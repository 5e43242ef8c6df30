using System;

namespace K12SmartLessonIClicker.Strings
{
    /// <summary>
    /// 用户信息类
    /// </summary>
    public class UserDataCache
    {
        /// <summary>
        /// 账户
        /// </summary>
        public static string Account { get; set; }

        /// <summary>
        /// 账户密码
        /// </summary>
        public static string Password { get; set; }

        /// <summary>
        /// 身份证
        /// </summary>
        public static string Kid { get; set; }

        /// <summary>
        /// 用户类型 1-校长 2-老师
        /// </summary>
        public static int UserType { get; set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        public static int UserId { get; set; }
        /// <summary>
        /// 用户手机号码
        /// </summary>
        public static string Mobile { get; set; }

        /// <summary>
        ///  Cloud：请求接口奥需要的token
        /// </summary>
        public static string Token { get; set; }

        /// <summary>
        /// 老师Id
        /// </summary>
        public static int TeacherId { get; set; }
        /// <summary>
        /// 老师名称
        /// </summary>
        public static string TeacherName { get; set; }
        /// <summary>
        /// 老师照片路径
        /// </summary>
        public static string ImagePath { get; set; } = string.Empty;

        #region  当前登录学校信息
       


        /// <summary>
        /// 课堂记录ID
        /// </summary>
        public static int SRecordId { get; set; }
        
        /// <summary>
        /// 学校 code
        /// </summary>
        public static string SchoolCode { get; set; }

        /// <summary>
        /// 学校 token
        /// </summary>
        public static string SchoolToken { get; set; }

        /// <summary>
        /// 登录选中的学校名称（教辅、课件下载时显示学校名称）
        /// </summary>
        public static string SchoolName { get; set; } 

        /// <summary>
        ///  Cloud:学校token的有效时间
        /// </summary>
        public static DateTime TokenTime { get; set; }
   
        /// <summary>
        /// 文件路径（课件、考试、试卷、练习的资源文件映射的服务器地址）
        /// </summary>
        public static string FileUrl { get; set; }

        #endregion


        /// <summary>
        /// 最后一次检测软件启动的时间小时：分钟：秒
        /// </summary>
        public static DateTime SoftWareStartTime { get; set; }

    }
}
