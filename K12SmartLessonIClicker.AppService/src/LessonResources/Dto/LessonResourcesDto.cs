using System;
using K12SmartLessonIClicker.Enums;

namespace K12SmartLessonIClicker.AppService.LessonResources.Dto
{
    /// <summary>
    /// 用于界面显示的集合
    /// </summary>
    public class LessonResourcesDto
    {
        /// <summary>
        /// 唯一主键    keyId
        /// </summary>
        public long KeyId { get; set; }
        /// <summary>
        /// 资源数
        /// </summary>
        public int TotalCount { get; set; }
        /// <summary>
        /// 资源类型
        /// </summary>
        public ResourceTypes ResourceType { get; set; }
        /// <summary>
        /// 文件路径
        /// </summary>
        public string FileFullPath { get; set; }
        /// <summary>
        /// 创建时间   修改时间
        /// </summary>
        public DateTime DateTimeInformation { get; set; }
        /// <summary>
        /// 文件大小
        /// </summary>
        public long FileSize { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public int Count { get; set; }
        /// <summary>
        /// 课件和习题名称
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 目录名称
        /// </summary>
        public string NodeName { get; set; }
    }
}
