using K12SmartLessonIClicker.EntityFramework.Common;
using K12SmartLessonIClicker.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace K12SmartLessonIClicker.EntityFramework.Entities
{
    /// <summary>
    /// Order is a string, so groups sort by text: "10" comes before "2".
    /// </summary>
    [Table("Tb_QusetionGroup")]
    public class Tb_QusetionGroup:Entity
    {
        /// <summary>
        /// 题组序号
        /// </summary>
        [MaxLength(128)]
        public string Order { get; set; }

        /// <summary>
        /// 题目数量
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// 题组类型
        /// </summary>
        public QuestionType QType { get; set; }

        /// <summary>
        /// 分数
        /// </summary>
        public float Score { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 题库包
        /// </summary>
        public long FKPackageId { get; set; }

        /// <summary>
        /// 垃圾数据：0=垃圾数据1=正常
        /// </summary>
        public int IsValid { get; set; }
    }
}
