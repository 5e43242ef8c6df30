using System.Collections.Generic;

namespace K12SmartLessonIClicker.Strings
{
    /// <summary>
    /// 分页列表
    /// </summary>
    public class PageResult<T>
    {
        /// <summary>
        /// 总的记录数
        /// </summary>
        public int TotalCount { get; set; }
        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex { get; set; }
        /// <summary>
        /// 每一页大小
        /// </summary>
        public int PageSize { get; set; }
        /// <summary>
        /// 分页数据
        /// </summary>
        public List<T> DataList { get; set; }
    }
}
