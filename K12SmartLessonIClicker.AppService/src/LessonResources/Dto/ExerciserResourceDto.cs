using System;

namespace K12SmartLessonIClicker.AppService.LessonResources.Dto
{
    /// <summary>
    /// 习题资源Dto传输对象
    /// </summary>
   public class ExerciserResourceDto
    {
        /// <summary>
        /// 习题资源Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 习题名称
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 唯一键
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreatedTime { get; set; }
        /// <summary>
        /// 发布人
        /// </summary>
        public string Publisher { get; set; }
        /// <summary>
        /// 授权码
        /// </summary>
        public int Power { get; set; }
        /// <summary>
        /// 是否计算分数
        /// </summary>
        public int IsScore { get; set; }
        /// <summary>
        /// 分数
        /// </summary>
        public float Score { get; set; }
        /// <summary>
        /// 用户Id
        /// </summary>
        public int UserId { get; set; }
        /// <summary>
        /// 是否开放
        /// </summary>
        public int IsOpen { get; set; }
        /// <summary>
        /// 本地Key 
        /// 如果存在则认为已经下载到标记本地
        /// </summary>
        public string LocationPath { get; set; }

        /// <summary>
        /// Flags a resource as new to the list; it is set outside this DTO.
        /// </summary>
        public bool IsNewResource { get; set; }



       
    }
}
