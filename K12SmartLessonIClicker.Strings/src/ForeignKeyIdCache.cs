namespace K12SmartLessonIClicker.Strings
{
    /// <summary>
    /// 当前登录的老师，学校的ID
    /// </summary>
    public class ForeignKeyIdCache
    {
        /// <summary>
        /// 地区ID
        /// </summary>
        public static long CurrentAreaId { get; set; }
        /// <summary>
        /// 当前区域id
        /// </summary>
        public static string CurrentRegionId { get; set; }
        /// <summary>
        ///  当前用户ID
        /// </summary>
        public static long CurrentUserId { get; set; }
        /// <summary>
        /// 当前学校ID
        /// </summary>
        public static long CurrentSchoolId { get; set; }
        /// <summary>
        /// 当前教室ID
        /// </summary>
        public static long CurrentClassRoomId { get; set; }
    }
}
