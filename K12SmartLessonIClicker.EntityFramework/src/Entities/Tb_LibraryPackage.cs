using K12SmartLessonIClicker.EntityFramework.Common;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace K12SmartLessonIClicker.EntityFramework.Entities
{
    /// <summary>
    /// CloudId is an int here but a long in Tb_CloudRecord; values passed between them must fit in
    /// 32 bits.
    /// </summary>
    [Table("Tb_LibraryPackage")]
    public class Tb_LibraryPackage : Entity
    {
        /// <summary>
        /// 云平台习题ID
        /// </summary>
        public int CloudId { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        [MaxLength(128)]
        public string Title { get; set; }

        /// <summary>
        /// 云端习题加密key
        /// </summary>
        [MaxLength(256)]
        public string CloudKey { get; set; }

        /// <summary>
        /// 本地存储路径
        /// </summary>
        public string LocationPath { get; set; }


        /// <summary>
        /// 类型 0:课堂的习题 1:模拟试卷 2:竞赛试卷
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 是否计分 0:不计分 1:计分
        /// </summary>
        public int IsScore { get; set; }

        /// <summary>
        /// 总分
        /// </summary>
        public float Score { get; set; }

        /// <summary>
        /// 年级ID
        /// </summary>
        public int GradeId { get; set; }

        /// <summary>
        /// 课程ID
        /// </summary>
        public int CourseId { get; set; }

        /// <summary>
        /// 学期ID "1=上学期2=下学期3=全学年0=没有学期"
        /// </summary>
        public int SemesterId { get; set; }

        /// <summary>
        /// 来源ID 来自4=备课5=kahoot
        /// </summary>
        public int SourceId { get; set; }

        /// <summary>
        /// 题库类型 "1=数学2=物理3=化学4=小学语文5=英语6=历史7=政治8=生物9=地理100,101自己的..."
        /// </summary>
        public int LibraryId { get; set; }

        /// <summary>
        /// 是否是最新的(向云端请求时判断)
        /// </summary>
        public int IsNew { get; set; }

        /// <summary>
        /// 题库权限(1:vip版本课程)(2:免费课程) 
        /// </summary>
        public int Power { get; set; }

        /// <summary>
        /// 云端修改
        /// </summary>
        public int CloudModify { get; set; }

        /// <summary>
        /// 0/1:垃圾数据(0:无效数据,1:有效)
        /// </summary>
        public int IsValid { get; set; }

        /// <summary>
        /// 0/1:是否开放 云端字段无用字段
        /// </summary>
        public int IsOpen { get; set; }

        /// <summary>
        /// 0/1/2如果是1的话本地不会专程加密包和离线包 0:正常 1:离线包呢 2:试卷库
        /// </summary>
        public int IsOffline { get; set; }

        /// <summary>
        /// 实际创建时间
        /// </summary>
        public DateTime RealCreateTimes { get; set; }

        /// <summary>
        /// 学校ID
        /// </summary>
        public long FKSchoolId { get; set; }
    }
}
