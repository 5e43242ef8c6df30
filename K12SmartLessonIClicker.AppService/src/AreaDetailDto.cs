namespace K12SmartLessonIClicker.AppService {
    /// <summary>
    /// 目标地区详细信息
    /// </summary>
    public class AreaDetailDto
    {
        /// <summary>
        /// 地区名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 对应地区云后台地址
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 域名code
        /// </summary>
        public string RegionID { get; set; }
    }
}
