using Newtonsoft.Json;

namespace K12SmartLessonIClicker.Common
{
    /// <summary>
    /// Json序列化帮助类
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// Json转实体；空字符串得到null
        /// </summary>
        public static T JsonToEntity<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// 实体转Json
        /// </summary>
        public static string ToJson(object entity)
        {
            return JsonConvert.SerializeObject(entity);
        }
    }
}
