namespace K12SmartLessonIClicker.Forms.Manager.Reports.Models
{
    /// <summary>
    /// <see cref="SummaryExcelModel"/>
    /// Excel 汇总统计数据 实体模型 （班级、各分数段人数等）
    /// </summary>
    public class SummaryExcelModel
    {
        /// <summary>
        /// 测试名称
        /// </summary>
        public string WorkName { get; set; }

        /// <summary>
        /// 考试时间
        /// </summary>
        public string WorkTime { get; set; }

        /// <summary>
        /// 班级名称
        /// </summary>
        public string ClassName { get; set; }

        /// <summary>
        /// 总人数
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// 未完成人数
        /// </summary>
        public int NotCount { get; set; }

        /// <summary>
        ///  90分以上人数（大于等于90分）
        /// </summary>
        public int Rate90Count { get; set; }

        /// <summary>
        /// 80分人数（大于等于80分小于90分）
        /// </summary>
        public int Rate80Count { get; set; }

        /// <summary>
        /// 60分人数（大于等于60分小于80分）
        /// </summary>
        public int Rate60Count { get; set; }

        /// <summary>
        ///  60分以下人数（小于60分)
        /// </summary>
        public int Rate00Count { get; set; }

        /// <summary>
        /// 平均正确率
        /// </summary>
        public double AverageCorrectRate { get; set; }

        /// <summary>
        /// 平均得分
        /// </summary>
        public double AverageCorrectScore { get; set; }

        /// <summary>
        /// 班级分数类型 单项|总项比例
        /// </summary>
        public int ScoreModel { get; set; }

        /// <summary>
        /// 总分值
        /// </summary>
        public double TotalScore { get; set; }
    }
}
