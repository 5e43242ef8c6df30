/*
 * Holds the RSA public key, in the .NET XML key format, and the server endpoints used to request
 * activation binding and to fetch the whitelist.
 */
namespace K12SmartLessonIClicker.Strings.Base.Constants
{
    public class ActivateConstants
    {
        /// <summary>
        /// 公约
        /// </summary>
        public const string PlatformSerectKey = "<RSAKeyValue><Modulus>YOUR_PLATFORM_PUBLIC_KEY_MODULUS</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        /// <summary>
        /// 正式服务器地址 申请激活地址
        /// </summary>
        public const string url = "http://cloud-api.example/v1/simple/binding";

        /// <summary>
        /// 正式服务器地址 获取白名单地址
        /// </summary>
        public const string whiteUrl = "http://cloud-api.example/v1/simple/whitelist";
    }
}
