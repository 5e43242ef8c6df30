using K12SmartLessonIClicker.EntityFramework.Common;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace K12SmartLessonIClicker.EntityFramework.Entities
{
    /// <summary>
    /// UUId is required, so a resource cannot be saved without one.
    /// </summary>
    [Table("Tb_QuestionResource")]
    public class Tb_QuestionResource : Entity
    {
        /// <summary>
        /// UUId 程序中生成
        /// </summary>
        [Required]
        [MaxLength(128)]
        public string UUId { get; set; }

        /// <summary>
        /// 题号
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// 选项数量
        /// </summary>
        public int Options { get; set; }

        /// <summary>
        /// 题型
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// Html 正文内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 解析
        /// </summary>
        public string Explain { get; set; }

        /// <summary>
        /// 分数
        /// </summary>
        public float Score { get; set; }

        /// <summary>
        /// 漏选分数
        /// </summary>
        public float MissingScore { get; set; }

        /// <summary>
        /// 答案（Json序例化对象）
        /// </summary>
        public string Answer { get; set; }

        /// <summary>
        /// 题库包
        /// </summary>
        public long FKPackageId { get; set; }

        /// <summary>
        /// 题组
        /// </summary>
        public long FKQusetionGroupId { get; set; }

        /// <summary>
        /// 垃圾数据：0=垃圾数据1=正常
        /// </summary>
        public int IsValid { get; set; }


    }
}
