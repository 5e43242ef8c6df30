using System.Collections.Generic;

namespace K12SmartLessonIClicker.Forms.Models
{
    /// <summary>
    /// 白名单：关闭全局升级时，只有列出的地区需要授权
    /// </summary>
    public class WhitelistModel
    {
        public class RegionInfo
        {
            public string region_code { get; set; }
        }

        /// <summary>
        /// 是否全局升级
        /// </summary>
        public bool is_global_update { get; set; }

        public List<RegionInfo> region_info { get; set; } = new List<RegionInfo>();
    }
}
