/*
 * Holds cloud server addresses: the fixed cloud base and route-list URLs as constants, and the
 * question and courseware base URL and the upgrade-check URL as static fields that other code can
 * reassign at run time.
 */
namespace K12SmartLessonIClicker.Strings
{
    public class CloudApiAddress
    {
        /// <summary>
        /// 域名：Cloud基础路径
        /// </summary>
        public const string CloudBaseUrl = "http://cloud-api.example";

       

        /// <summary>
        /// 试题与课件的基础路径（动态获取）
        /// </summary>
        public static string BaseUrl = "  http://test.route.example/api/route";

        /// <summary>
        /// 工具业务线动态路由（测试系统）
        /// </summary>
        public const string RegionUrl = "http://route.example/route.json";

        /// <summary>
        /// 正式升级心跳服务器
        /// </summary>
        public static string UpgradingDecriptionInfoServerUrl = "http://cloud-api.example/v1/version/last?id=24&beta=0";
    }
}
